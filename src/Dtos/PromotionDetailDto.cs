/*
 * Holds a promotion line's key, its promotion's key, and a product id.
 */
namespace Dtos;

public class PromotionDetailDto
{

    public int PromotionDetailId { get; set; }


    public int PromotionId { get; set; }


    public string ProductId { get; set; }
}
