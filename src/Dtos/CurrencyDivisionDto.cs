/*
 * Holds only the integer key of a currency division row.
 */
namespace Dtos;

public class CurrencyDivisionDto
{

    public int CurrencyDivisionId { get; set; }
}
