/*
 * Store order addressed to DeliveryStoreId; its StoreOrderDetails list starts empty on
 * construction.
 */
namespace Entities.Entities;

public class StoreOrder
{
    public Guid StoreOrderId { get; set; }

    public int DeliveryStoreId { get; set; }

    public DateTime? LastUpdateTime { get; set; }

    public ICollection<StoreOrderDetail> StoreOrderDetails { get; set; } = new List<StoreOrderDetail>();
}
