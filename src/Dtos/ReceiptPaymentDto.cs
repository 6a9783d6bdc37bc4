namespace Dtos;

public class ReceiptPaymentDto
{

    public Guid ReceiptPaymentId { get; set; }
}
