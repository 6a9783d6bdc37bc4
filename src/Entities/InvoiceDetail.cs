namespace Entities.Entities;

/// <summary>
/// InvoiceId is a required Guid with no navigation, so no relationship is inferred.
/// </summary>
public class InvoiceDetail
{
    public Guid InvoiceDetailId { get; set; }

    public Guid InvoiceId { get; set; }
}
