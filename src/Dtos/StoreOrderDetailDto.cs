/*
 * Holds a store order line's GUID key and its parent order's key.
 */
namespace Dtos;

public class StoreOrderDetailDto
{

    public Guid StoreOrderDetailId { get; set; }


    public Guid StoreOrderId { get; set; }
}
