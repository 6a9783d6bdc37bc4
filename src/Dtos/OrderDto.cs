/*
 * Carries an order keyed by GUID with a required delivery store, optional modify time, and nested
 * lines and actions.
 */
namespace Dtos;

public class OrderDto
{

    public Guid OrderId { get; set; }


    public int DeliveryStoreId { get; set; }


    public DateTime? ModifyTime { get; set; }


    public List<OrderDetailDto> OrderDetails { get; set; }


    public List<OrderActionDto> OrderActions { get; set; }
}
