/*
 * Holds only the integer key of a price list row.
 */
namespace Dtos;

public class PriceListDto
{

    public int PriceListId { get; set; }
}
