/*
 * Holds only the integer key of a seasonality row.
 */
namespace Dtos;

public class SeasonalityDto
{

    public int SeasonalityId { get; set; }
}
