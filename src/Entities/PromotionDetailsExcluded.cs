namespace Entities.Entities;

/// <summary>
/// The key is the type name plus Id; PromotionId is required.
/// </summary>
public class PromotionDetailsExcluded
{
    public int PromotionDetailsExcludedId { get; set; }

    public int PromotionId { get; set; }
}
