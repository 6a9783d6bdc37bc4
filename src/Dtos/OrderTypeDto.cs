/*
 * Holds only the integer key of an order type row.
 */
namespace Dtos;

public class OrderTypeDto
{

    public int OrderTypeId { get; set; }
}
