/*
 * Holds a purchase order state's integer key and its text code.
 */
namespace Dtos;

public class PurchaseOrderStateDto
{

    public int PurchaseOrderStateId { get; set; }


    public string Code { get; set; }
}
