namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; OrderTypeId is found by convention.
/// </summary>
public class OrderType
{
    public int OrderTypeId { get; set; }
}
