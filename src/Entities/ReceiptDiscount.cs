/*
 * Discount row of a receipt, linked to it by ReceiptId.
 */
namespace Entities.Entities;

public class ReceiptDiscount
{
    public Guid ReceiptDiscountId { get; set; }

    public Guid ReceiptId { get; set; }
}
