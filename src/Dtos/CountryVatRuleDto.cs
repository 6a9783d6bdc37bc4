/*
 * Holds only the integer key of a country VAT rule row.
 */
namespace Dtos;

public class CountryVatRuleDto
{

    public int CountryVatRuleId { get; set; }
}
