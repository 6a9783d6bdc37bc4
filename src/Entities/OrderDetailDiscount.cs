namespace Entities.Entities;

/// <summary>
/// The key OrderDiscountId is set in AppDbContext; OrderDetailId is the required parent link.
/// </summary>
public class OrderDetailDiscount
{
    public Guid OrderDiscountId { get; set; }

    public Guid OrderDetailId { get; set; }
}
