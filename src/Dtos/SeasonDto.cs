/*
 * Holds only the integer key of a season row.
 */
namespace Dtos;

public class SeasonDto
{

    public int SeasonId { get; set; }
}
