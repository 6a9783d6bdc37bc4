/*
 * Holds a receipt discount's GUID key and its parent receipt's key.
 */
namespace Dtos;

public class ReceiptDiscountDto
{

    public Guid ReceiptDiscountId { get; set; }


    public Guid ReceiptId { get; set; }
}
