namespace Dtos;

public class ReceiptDiscountDto
{

    public Guid ReceiptDiscountId { get; set; }
}
