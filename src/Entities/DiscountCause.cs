namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; DiscountCauseId is found by convention.
/// </summary>
public class DiscountCause
{
    public int DiscountCauseId { get; set; }
}
