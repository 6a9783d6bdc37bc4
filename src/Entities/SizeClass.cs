/*
 * Entity row that holds only its integer key, SizeClassId.
 */
namespace Entities.Entities;

public class SizeClass
{
    public int SizeClassId { get; set; }
}
