/*
 * Holds a GUID key plus optional entrance goods and delivery document keys.
 */
namespace Dtos;

public class EntranceGoodsDistributionDto
{

    public Guid EntranceGoodsDistributionId { get; set; }


    public Guid? EntranceGoodsId { get; set; }


    public Guid? DeliveryDocumentId { get; set; }
}
