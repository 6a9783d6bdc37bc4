/*
 * Holds only the integer key of a promotion type row.
 */
namespace Dtos;

public class PromotionTypeDto
{

    public int PromotionTypeId { get; set; }
}
