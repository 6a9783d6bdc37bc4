/*
 * Carries a delivery document keyed by GUID, with optional source and destination store ids,
 * update, delete and receive times, and nested detail lines and entrance goods.
 */
namespace Dtos;

public class DeliveryDocumentDto
{

    public Guid DeliveryDocumentId { get; set; }


    public int? StoreId { get; set; }


    public int? DestinationStoreId { get; set; }


    public DateTime? LastUpdateTime { get; set; }


    public DateTime? DeleteTime { get; set; }


    public DateTime? ReceiveTime { get; set; }


    public List<DeliveryDocumentDetailDto> DeliveryDocumentDetails { get; set; }


    public List<EntranceGoodDto> EntranceGoods { get; set; }
}
