namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CurrencyDivisionId is found by convention.
/// </summary>
public class CurrencyDivision
{
    public int CurrencyDivisionId { get; set; }
}
