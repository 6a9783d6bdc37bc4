namespace Entities.Entities;

/// <summary>
/// The key DeliveryDocumentDetailsId is set in AppDbContext, where the two Movement collections get
/// separate foreign keys.
/// </summary>
public class DeliveryDocumentDetail
{
    public Guid DeliveryDocumentDetailsId { get; set; }

    public Guid DeliveryDocumentId { get; set; }

    public ICollection<Movement> MovementDeliveryDocumentDetails { get; set; } = new List<Movement>();

    public ICollection<Movement> MovementEntranceGoodsDeliveryDetails { get; set; } = new List<Movement>();
}
