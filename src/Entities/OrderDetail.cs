namespace Entities.Entities;

/// <summary>
/// OrderedQuantity is a decimal. Discounts link through the required OrderDetailId on
/// OrderDetailDiscount.
/// </summary>
public class OrderDetail
{
    public Guid OrderDetailId { get; set; }

    public Guid OrderId { get; set; }

    public decimal OrderedQuantity { get; set; }

    public DateTime? ModifyTime { get; set; }

    public ICollection<OrderDetailDiscount> OrderDetailDiscounts { get; set; } = new List<OrderDetailDiscount>();
}
