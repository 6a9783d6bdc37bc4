/*
 * Holds a movement discount's GUID key and its parent movement's key.
 */
namespace Dtos;

public class MovementDiscountDto
{

    public Guid MovementDiscountId { get; set; }


    public Guid MovementId { get; set; }
}
