/*
 * Product line of a purchase order: unit values before and after discounts, three discounts,
 * quantity, delivery date, a cancel flag and its style rows. It points to its header both by
 * PurchaseOrderId and by PurchaseOrderGuid.
 */
namespace Entities.Entities;

public class PurchaseOrderProduct
{
    public int PurchaseOrderProductId { get; set; }

    public int PurchaseOrderId { get; set; }

    public string ProductId { get; set; }

    public decimal? GrossUnitValueVatExcluded { get; set; }

    public decimal? Discount1 { get; set; }

    public decimal? Discount2 { get; set; }

    public decimal? Discount3 { get; set; }

    public int? ProductBoxId { get; set; }

    public int? StoreClusterId { get; set; }

    public int? Quantity { get; set; }

    public DateTime? DeliveryDate { get; set; }

    public Guid? OrderId { get; set; }

    public decimal? NetUnitValueVatExcluded { get; set; }

    public decimal? PriceListDiscount { get; set; }

    public Guid PurchaseOrderGuid { get; set; }

    public Guid PurchaseOrderProductGuid { get; set; }

    public decimal? B2bnetValueVatExcluded { get; set; }

    public bool? IsCancelled { get; set; }

    /// <summary>
    /// Starts as an empty list, so a new line can take styles at once.
    /// </summary>
    public ICollection<PurchaseOrderStyle> PurchaseOrderStyles { get; set; } = new List<PurchaseOrderStyle>();
}
