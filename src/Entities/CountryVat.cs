namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CountryVatId is found by convention.
/// </summary>
public class CountryVat
{
    public int CountryVatId { get; set; }
}
