/*
 * Payment row of a receipt, linked to it by ReceiptId.
 */
namespace Entities.Entities;

public class ReceiptPayment
{
    public Guid ReceiptPaymentId { get; set; }

    public Guid ReceiptId { get; set; }
}
