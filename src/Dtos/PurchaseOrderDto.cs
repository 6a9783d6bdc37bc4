/*
 * Carries a purchase order as flat data: an integer key and a separate required GUID, supplier,
 * season, store, payment, currency, three optional discounts, a delivery window, state, send and
 * transfer details, and nested product lines. It also holds its buyer plan, which in turn lists
 * purchase orders.
 */
namespace Dtos;

public class PurchaseOrderDto
{

    public int PurchaseOrderId { get; set; }


    public DateTime? CreateTime { get; set; }


    public int? CreateUserId { get; set; }


    public int? SupplierId { get; set; }


    public int? SeasonId { get; set; }


    public int StoreId { get; set; }


    public string Name { get; set; }


    public int? PaymentTypeId { get; set; }


    public DateTime? PaymentDate { get; set; }


    public int? CurrencyId { get; set; }


    public decimal? Discount1 { get; set; }


    public decimal? Discount2 { get; set; }


    public decimal? Discount3 { get; set; }


    public DateTime? DeliveryStartDate { get; set; }


    public DateTime? DeliveryEndDate { get; set; }


    public int? PurchaseOrderTypeId { get; set; }


    public int? PurchaseOrderStateId { get; set; }


    public int? AcquisitionPriceListId { get; set; }


    public DateTime? ModifyTime { get; set; }


    public int? ModifyUserId { get; set; }


    public DateTime? SentTime { get; set; }


    public string SentBy { get; set; }


    public int? BuyerPlanId { get; set; }


    public bool? UseB2brules { get; set; }


    public int? CreateStoreId { get; set; }


    /// <summary>
    /// A second identity beside PurchaseOrderId; PurchaseOrderProductDto repeats it in its own
    /// PurchaseOrderGuid.
    /// </summary>
    public Guid PurchaseOrderGuid { get; set; }


    public string Notes { get; set; }


    public DateTime? TransferTime { get; set; }


    public DateTime? ReceiveTime { get; set; }


    public BuyerPlanDto BuyerPlan { get; set; }


    public List<PurchaseOrderProductDto> PurchaseOrderProducts { get; set; }
}
