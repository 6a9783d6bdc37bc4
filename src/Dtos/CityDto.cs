/*
 * Holds only the integer key of a city row.
 */
namespace Dtos;

public class CityDto
{

    public int CityId { get; set; }
}
