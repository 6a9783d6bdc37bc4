/*
 * Holds only the integer key of a material row.
 */
namespace Dtos;

public class MaterialDto
{

    public int MaterialId { get; set; }
}
