/*
 * Holds a discount's GUID key, named OrderDiscountId, and its order detail's key.
 */
namespace Dtos;

public class OrderDetailDiscountDto
{

    public Guid OrderDiscountId { get; set; }


    public Guid OrderDetailId { get; set; }
}
