/*
 * Holds only the integer key of a fidelity redemption type row.
 */
namespace Dtos;

public class FidelityRedemptionTypeDto
{

    public int FidelityRedemptionTypeId { get; set; }
}
