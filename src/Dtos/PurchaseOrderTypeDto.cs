/*
 * Holds only the integer key of a purchase order type row.
 */
namespace Dtos;

public class PurchaseOrderTypeDto
{

    public int PurchaseOrderTypeId { get; set; }
}
