namespace Entities.Entities;

public class ReceiptDiscount
{
    public Guid ReceiptDiscountId { get; set; }
}
