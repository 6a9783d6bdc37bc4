/*
 * Carries one movement keyed by GUID: optional links to a receipt, a delivery document line, an
 * entrance goods delivery line and an order detail, three optional times, and nested Sn and
 * discount lists.
 */
namespace Dtos;

public class MovementDto
{

    public Guid MovementId { get; set; }


    public Guid? ReceiptId { get; set; }


    public DateTime? ReceivedTime { get; set; }


    public DateTime? SystemTime { get; set; }


    public DateTime? ModifyTime { get; set; }


    public Guid? DeliveryDocumentDetailsId { get; set; }


    public Guid? EntranceGoodsDeliveryDetailId { get; set; }


    public Guid? EntranceGoodsOrderDetailId { get; set; }


    public List<MovementSnDto> MovementSns { get; set; }


    public List<MovementDiscountDto> MovementDiscounts { get; set; }
}
