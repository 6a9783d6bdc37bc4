/*
 * Holds only the integer key of a color row.
 */
namespace Dtos;

public class ColorDto
{

    public int ColorId { get; set; }
}
