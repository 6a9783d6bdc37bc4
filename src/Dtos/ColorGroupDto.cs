/*
 * Holds only the integer key of a color group row.
 */
namespace Dtos;

public class ColorGroupDto
{

    public int ColorGroupId { get; set; }
}
