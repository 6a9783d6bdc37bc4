/*
 * Holds only the integer key of a composition row.
 */
namespace Dtos;

public class CompositionDto
{

    public int CompositionId { get; set; }
}
