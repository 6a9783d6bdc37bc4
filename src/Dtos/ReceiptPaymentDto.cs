/*
 * Holds a receipt payment's GUID key and its parent receipt's key.
 */
namespace Dtos;

public class ReceiptPaymentDto
{

    public Guid ReceiptPaymentId { get; set; }


    public Guid ReceiptId { get; set; }
}
