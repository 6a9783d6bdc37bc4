/*
 * Holds only the integer key of a buyer plan product row.
 */
namespace Dtos;

public class BuyerPlanProductDto
{

    public int BuyerPlanProductId { get; set; }
}
