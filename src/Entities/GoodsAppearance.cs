namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; GoodsAppearanceId is found by convention.
/// </summary>
public class GoodsAppearance
{
    public int GoodsAppearanceId { get; set; }
}
