/*
 * Holds one delivery document line: its GUID key, its parent document's key, nested
 * DeliveryDocumentSn rows and two separate lists of MovementDto.
 */
namespace Dtos;

public class DeliveryDocumentDetailDto
{

    public Guid DeliveryDocumentDetailsId { get; set; }


    public Guid DeliveryDocumentId { get; set; }


    public List<DeliveryDocumentSnDto> DeliveryDocumentSns { get; set; }


    public List<MovementDto> MovementDeliveryDocumentDetails { get; set; }


    public List<MovementDto> MovementEntranceGoodsDeliveryDetails { get; set; }
}
