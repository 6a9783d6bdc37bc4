/*
 * Holds an excluded-detail key and the key of its promotion.
 */
namespace Dtos;

public class PromotionDetailsExcludedDto
{

    public int PromotionDetailsExcludedId { get; set; }


    public int PromotionId { get; set; }
}
