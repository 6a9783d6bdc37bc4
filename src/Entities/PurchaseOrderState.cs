/*
 * State of a purchase order, told apart by its Code.
 */
namespace Entities.Entities;

public class PurchaseOrderState
{
    public int PurchaseOrderStateId { get; set; }

    public string Code { get; set; }
}
