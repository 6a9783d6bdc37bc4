namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; FidelityRedemptionTypeId is found by convention.
/// </summary>
public class FidelityRedemptionType
{
    public int FidelityRedemptionTypeId { get; set; }
}
