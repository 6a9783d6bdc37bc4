namespace Entities.Entities;

/// <summary>
/// The int key is found by convention; LastUpdateTime is nullable.
/// </summary>
public class Promotion
{
    public int PromotionId { get; set; }

    public DateTime? LastUpdateTime { get; set; }
}
