/*
 * Carries a receipt keyed by GUID with an optional received time and nested payments, discounts
 * and movements.
 */
namespace Dtos;

public class ReceiptDto
{

    public Guid ReceiptId { get; set; }


    public DateTime? ReceivedTime { get; set; }


    public List<ReceiptPaymentDto> ReceiptPayments { get; set; }


    public List<ReceiptDiscountDto> ReceiptDiscounts { get; set; }


    public List<MovementDto> Movements { get; set; }
}
