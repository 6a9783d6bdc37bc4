namespace Entities.Entities;

/// <summary>
/// Details link through the required OrderId. DeliveryStoreId is required too.
/// </summary>
public class Order
{
    public Guid OrderId { get; set; }

    public int DeliveryStoreId { get; set; }

    public DateTime? ModifyTime { get; set; }

    public ICollection<OrderDetail> OrderDetails { get; set; } = new List<OrderDetail>();
}
