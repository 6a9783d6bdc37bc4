namespace Entities.Entities;

/// <summary>
/// The Guid key is found by convention; OrderDetailId is required.
/// </summary>
public class OrderActionDetail
{
    public Guid OrderActionDetailId { get; set; }

    public Guid OrderDetailId { get; set; }
}
