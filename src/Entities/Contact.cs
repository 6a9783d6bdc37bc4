namespace Entities.Entities;

/// <summary>
/// Principal of the one-to-one with FidelityCard. The card reuses ContactId as its key, so there is
/// at most one card per contact. CountryId is required.
/// </summary>
public class Contact
{
    public Guid ContactId { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string Email { get; set; }

    public string FiscalCode { get; set; }

    public bool? IsLegalPerson { get; set; }

    public int CountryId { get; set; }

    public int? CreateStoreId { get; set; }

    public DateTime? CreateTime { get; set; }

    public DateTime? LastUpdateTime { get; set; }

    public DateTime? ReceiveTime { get; set; }

    public FidelityCard FidelityCard { get; set; }
}
