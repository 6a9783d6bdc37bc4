namespace Entities.Entities;

/// <summary>
/// StoreId and CashRegister are both required ints; the key is found by convention.
/// </summary>
public class License
{
    public int LicenseId { get; set; }

    public int StoreId { get; set; }

    public int CashRegister { get; set; }
}
