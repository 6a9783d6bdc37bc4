/*
 * Holds only the integer key of an origin country row.
 */
namespace Dtos;

public class OriginCountryDto
{

    public int OriginCountryId { get; set; }
}
