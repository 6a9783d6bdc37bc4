namespace Entities.Entities;

/// <summary>
/// ProductId is a string, the same type as the key of Product.
/// </summary>
public class PromotionDetail
{
    public int PromotionDetailId { get; set; }

    public int PromotionId { get; set; }

    public string ProductId { get; set; }
}
