namespace Entities.Entities;

/// <summary>
/// The Guid key is found by convention; OrderId is required.
/// </summary>
public class OrderAction
{
    public Guid OrderActionId { get; set; }

    public Guid OrderId { get; set; }
}
