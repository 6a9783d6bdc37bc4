namespace Entities.Entities;

/// <summary>
/// The Guid key is found by convention; ReceivedTime is nullable.
/// </summary>
public class Invoice
{
    public Guid InvoiceId { get; set; }

    public DateTime? ReceivedTime { get; set; }
}
