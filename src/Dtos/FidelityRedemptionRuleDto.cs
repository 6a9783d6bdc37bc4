/*
 * Holds only the integer key of a fidelity redemption rule row.
 */
namespace Dtos;

public class FidelityRedemptionRuleDto
{

    public int FidelityRedemptionRuleId { get; set; }
}
