/*
 * Style row under a purchase order line, joined to that line both by PurchaseOrderProductId and by
 * PurchaseOrderProductGuid.
 */
namespace Entities.Entities;

public class PurchaseOrderStyle
{
    public int PurchaseOrderStyleId { get; set; }

    public int PurchaseOrderProductId { get; set; }

    public string StyleId { get; set; }

    public int? Quantity { get; set; }

    public Guid? OrderDetailId { get; set; }

    public Guid PurchaseOrderStyleGuid { get; set; }

    public Guid PurchaseOrderProductGuid { get; set; }
}
