/*
 * Holds only the integer key of a size row.
 */
namespace Dtos;

public class SizeDto
{

    public int SizeId { get; set; }
}
