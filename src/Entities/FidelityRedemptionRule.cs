namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; FidelityRedemptionRuleId is found by convention.
/// </summary>
public class FidelityRedemptionRule
{
    public int FidelityRedemptionRuleId { get; set; }
}
