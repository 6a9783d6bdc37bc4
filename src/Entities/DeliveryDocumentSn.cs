namespace Entities.Entities;

/// <summary>
/// The key is set in AppDbContext. The detail link is nullable, so a row may have no detail.
/// </summary>
public class DeliveryDocumentSn
{
    public Guid DeliveryDocumentSnid { get; set; }

    public Guid? DeliveryDocumentDetailsId { get; set; }
}
