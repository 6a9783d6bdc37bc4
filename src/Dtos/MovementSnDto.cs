/*
 * Holds a GUID key and the required key of its parent movement.
 */
namespace Dtos;

public class MovementSnDto
{

    public Guid MovementSnid { get; set; }


    public Guid MovementId { get; set; }
}
