namespace Entities.Entities;

/// <summary>
/// The key EntranceGoodsId is set in AppDbContext. DeliveryDocument follows the nullable
/// DeliveryDocumentId, so the link is optional.
/// </summary>
public class EntranceGood
{
    public Guid EntranceGoodsId { get; set; }

    public Guid? DeliveryDocumentId { get; set; }

    public int? StoreId { get; set; }

    public DateTime? CreateTime { get; set; }

    public DateTime? CertifyTime { get; set; }

    public DateTime? TransferTime { get; set; }

    public DateTime? DeleteTime { get; set; }

    public DateTime? ReceiveTime { get; set; }

    public DeliveryDocument DeliveryDocument { get; set; }

    public ICollection<EntranceGoodsOrderDetail> EntranceGoodsOrderDetails { get; set; } = new List<EntranceGoodsOrderDetail>();
}
