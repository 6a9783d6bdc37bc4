namespace Entities.Entities;

/// <summary>
/// OrderDetailId is the key, so there is at most one row per order detail.
/// </summary>
public class OrderDetailGlass
{
    public Guid OrderDetailId { get; set; }
}
