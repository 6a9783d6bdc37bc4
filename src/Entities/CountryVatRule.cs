namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CountryVatRuleId is found by convention.
/// </summary>
public class CountryVatRule
{
    public int CountryVatRuleId { get; set; }
}
