/*
 * Carries a buyer plan as plain data: nullable ids, dates and flags, plus nested lists of its
 * products, stores and purchase orders. The type holds no logic, and each list stays null until
 * something assigns it.
 */
namespace Dtos;

public class BuyerPlanDto
{

    public int BuyerPlanId { get; set; }


    public int? CompanyId { get; set; }


    public string Name { get; set; }


    public int? SeasonId { get; set; }


    public int? ProducerId { get; set; }


    public DateTime? CreateTime { get; set; }


    public int? CreateUserId { get; set; }


    public int? OrderTypeId { get; set; }


    public int? SupplierId { get; set; }


    public DateTime? DeliveryStartDate { get; set; }


    public DateTime? DeliveryEndDate { get; set; }


    public DateTime? CertifyTime { get; set; }


    public int? CertifyUserId { get; set; }


    public int? PurchaseOrderTypeId { get; set; }


    public int? PaymentTypeId { get; set; }


    public DateTime? PaymentDate { get; set; }


    public int? CurrencyId { get; set; }


    public bool? UseSizeMultiplier { get; set; }


    public int? ClusterCategoryId { get; set; }


    public int? PurchaseOrderStateId { get; set; }


    public int? CarrierId { get; set; }


    public string DeliveryTerm { get; set; }


    public string Designer { get; set; }


    public List<BuyerPlanProductDto> BuyerPlanProducts { get; set; }


    public List<BuyerPlanStoreDto> BuyerPlanStores { get; set; }


    /// <summary>
    /// PurchaseOrderDto points back here through its BuyerPlan property, so filling both sides
    /// links the two objects in a loop.
    /// </summary>
    public List<PurchaseOrderDto> PurchaseOrders { get; set; }
}
