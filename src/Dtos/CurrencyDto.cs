/*
 * Holds only the integer key of a currency row.
 */
namespace Dtos;

public class CurrencyDto
{

    public int CurrencyId { get; set; }
}
