/*
 * Holds only the integer key of a country VAT row.
 */
namespace Dtos;

public class CountryVatDto
{

    public int CountryVatId { get; set; }
}
