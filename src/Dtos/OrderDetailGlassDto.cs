/*
 * Its only key is an OrderDetailId, the same key OrderDetailDto uses.
 */
namespace Dtos;

public class OrderDetailGlassDto
{

    public Guid OrderDetailId { get; set; }
}
