/*
 * Entity row that holds only its integer key, SizeId.
 */
namespace Entities.Entities;

public class Size
{
    public int SizeId { get; set; }
}
