/*
 * Holds a GUID key, its entrance goods key, and an optional acquisition-price process time.
 */
namespace Dtos;

public class EntranceGoodsOrderDetailDto
{

    public Guid EntranceGoodsOrderDetailId { get; set; }


    public Guid EntranceGoodsId { get; set; }


    public DateTime? AcquisitionPriceProcessTime { get; set; }
}
