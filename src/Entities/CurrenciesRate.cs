namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CurrenciesRateId is found by convention.
/// </summary>
public class CurrenciesRate
{
    public int CurrenciesRateId { get; set; }
}
