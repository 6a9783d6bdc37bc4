/*
 * Detail row of a store order, linked to it by StoreOrderId.
 */
namespace Entities.Entities;

public class StoreOrderDetail
{
    public Guid StoreOrderDetailId { get; set; }

    public Guid StoreOrderId { get; set; }
}
