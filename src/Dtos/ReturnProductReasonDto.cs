/*
 * Holds only the integer key of a return product reason row.
 */
namespace Dtos;

public class ReturnProductReasonDto
{

    public int ReturnProductReasonId { get; set; }
}
