namespace Entities.Entities;

/// <summary>
/// EntranceGoodsId is required. Movements link through Movement.EntranceGoodsOrderDetailId, as
/// configured in AppDbContext.
/// </summary>
public class EntranceGoodsOrderDetail
{
    public Guid EntranceGoodsOrderDetailId { get; set; }

    public Guid EntranceGoodsId { get; set; }

    public DateTime? AcquisitionPriceProcessTime { get; set; }

    public ICollection<Movement> Movements { get; set; } = new List<Movement>();
}
