/*
 * Holds a GUID key and the optional key of its order detail.
 */
namespace Dtos;

public class EntranceGoodsOrderSnDto
{

    public Guid EntranceGoodsOrderSnId { get; set; }


    public Guid? EntranceGoodsOrderDetailId { get; set; }
}
