namespace Entities.Entities;

/// <summary>
/// Keyed by ContactId, which is also the foreign key to Contact, so there is one card per contact.
/// </summary>
public class FidelityCard
{
    public Guid ContactId { get; set; }

    public string CardBarcode { get; set; }
}
