namespace Entities.Entities;

/// <summary>
/// MovementId is a required Guid with no navigation to Movement.
/// </summary>
public class MovementDiscount
{
    public Guid MovementDiscountId { get; set; }

    public Guid MovementId { get; set; }
}
