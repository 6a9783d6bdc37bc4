namespace Entities.Entities;

/// <summary>
/// The key is found by convention: EntranceGoodsOrderSnId is the type name plus Id.
/// </summary>
public class EntranceGoodsOrderSn
{
    public Guid EntranceGoodsOrderSnId { get; set; }

    public Guid? EntranceGoodsOrderDetailId { get; set; }
}
