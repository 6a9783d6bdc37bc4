/*
 * Carries a store order keyed by GUID with a delivery store, update time, and nested lines.
 */
namespace Dtos;

public class StoreOrderDto
{

    public Guid StoreOrderId { get; set; }


    public int DeliveryStoreId { get; set; }


    public DateTime? LastUpdateTime { get; set; }


    public List<StoreOrderDetailDto> StoreOrderDetails { get; set; }
}
