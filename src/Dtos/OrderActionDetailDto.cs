/*
 * Holds an order action detail's GUID key and its order detail's key.
 */
namespace Dtos;

public class OrderActionDetailDto
{

    public Guid OrderActionDetailId { get; set; }


    public Guid OrderDetailId { get; set; }
}
