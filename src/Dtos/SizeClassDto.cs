/*
 * Holds only the integer key of a size class row.
 */
namespace Dtos;

public class SizeClassDto
{

    public int SizeClassId { get; set; }
}
