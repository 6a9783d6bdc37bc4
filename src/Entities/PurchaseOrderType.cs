/*
 * Entity row that holds only its integer key, PurchaseOrderTypeId.
 */
namespace Entities.Entities;

public class PurchaseOrderType
{
    public int PurchaseOrderTypeId { get; set; }
}
