namespace Entities.Entities;

/// <summary>
/// The Guid key is found by convention; OrderDetailId is required.
/// </summary>
public class OrderDetailCustomization
{
    public Guid OrderDetailCustomizationId { get; set; }

    public Guid OrderDetailId { get; set; }
}
