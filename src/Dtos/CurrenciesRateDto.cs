/*
 * Holds only the integer key of a currencies rate row.
 */
namespace Dtos;

public class CurrenciesRateDto
{

    public int CurrenciesRateId { get; set; }
}
