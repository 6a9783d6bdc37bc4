/*
 * Holds only the integer key of a sale target row.
 */
namespace Dtos;

public class SaleTargetDto
{

    public int SaleTargetId { get; set; }
}
