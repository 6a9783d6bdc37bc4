namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CurrencyId is found by convention.
/// </summary>
public class Currency
{
    public int CurrencyId { get; set; }
}
