/*
 * Holds only the integer key of a default cause row.
 */
namespace Dtos;

public class DefaultCauseDto
{

    public int DefaultCauseId { get; set; }
}
