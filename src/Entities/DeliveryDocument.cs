namespace Entities.Entities;

/// <summary>
/// Details link through the non-nullable DeliveryDocumentId, so the relationship is required. The
/// list starts empty, never null, on new instances.
/// </summary>
public class DeliveryDocument
{
    public Guid DeliveryDocumentId { get; set; }

    public int? StoreId { get; set; }

    public int? DestinationStoreId { get; set; }

    public DateTime? LastUpdateTime { get; set; }

    public DateTime? DeleteTime { get; set; }

    public DateTime? ReceiveTime { get; set; }

    public ICollection<DeliveryDocumentDetail> DeliveryDocumentDetails { get; set; } = new List<DeliveryDocumentDetail>();
}
