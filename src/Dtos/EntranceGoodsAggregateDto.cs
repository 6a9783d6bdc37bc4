/*
 * Bundles one entrance goods record with its delivery document and flat lists of each related row
 * type, from document lines to movement discounts. The lists are independent of each other here;
 * their rows link only through their own key properties.
 */
namespace Dtos;

public class EntranceGoodsAggregateDto
{

    public EntranceGoodDto EntranceGood { get; set; }


    public DeliveryDocumentDto DeliveryDocument { get; set; }


    public List<DeliveryDocumentDetailDto> DeliveryDocumentDetails { get; set; }


    public List<DeliveryDocumentSnDto> DeliveryDocumentSns { get; set; }


    public List<EntranceGoodsDistributionDto> EntranceGoodsDistributions { get; set; }


    public List<EntranceGoodsOrderDetailDto> EntranceGoodsOrderDetails { get; set; }


    public List<EntranceGoodsOrderSnDto> EntranceGoodsOrderSns { get; set; }


    public List<MovementDto> Movements { get; set; }


    public List<MovementSnDto> MovementSns { get; set; }


    public List<MovementDiscountDto> MovementDiscounts { get; set; }
}
