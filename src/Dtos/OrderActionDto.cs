/*
 * Holds an order action's GUID key and its parent order's key.
 */
namespace Dtos;

public class OrderActionDto
{

    public Guid OrderActionId { get; set; }


    public Guid OrderId { get; set; }
}
