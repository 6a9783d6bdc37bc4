/*
 * Holds only the integer key of a discount cause row.
 */
namespace Dtos;

public class DiscountCauseDto
{

    public int DiscountCauseId { get; set; }
}
