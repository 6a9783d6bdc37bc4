/*
 * Holds a style row of a purchase order line: keys for itself and its line, a style id, optional
 * quantity and order detail, and nested entrance goods and movement lists.
 */
namespace Dtos;

public class PurchaseOrderStyleDto
{

    public int PurchaseOrderStyleId { get; set; }


    public int PurchaseOrderProductId { get; set; }


    public string StyleId { get; set; }


    public int? Quantity { get; set; }


    public Guid? OrderDetailId { get; set; }


    public Guid PurchaseOrderStyleGuid { get; set; }


    public Guid PurchaseOrderProductGuid { get; set; }


    public List<EntranceGoodsOrderDetailDto> EntranceGoodsOrderDetails { get; set; }


    public List<MovementDto> Movements { get; set; }
}
