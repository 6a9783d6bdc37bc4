/*
 * Holds only the integer key of a linkage row.
 */
namespace Dtos;

public class LinkageDto
{

    public int LinkageId { get; set; }
}
