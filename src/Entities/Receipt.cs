/*
 * Receipt entity keyed by Guid, with a nullable ReceivedTime.
 */
namespace Entities.Entities;

public class Receipt
{
    public Guid ReceiptId { get; set; }

    public DateTime? ReceivedTime { get; set; }
}
