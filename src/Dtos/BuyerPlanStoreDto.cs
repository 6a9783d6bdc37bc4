/*
 * Holds only the integer key of a buyer plan store row.
 */
namespace Dtos;

public class BuyerPlanStoreDto
{

    public int BuyerPlanStoreId { get; set; }
}
