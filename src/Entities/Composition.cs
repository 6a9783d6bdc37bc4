namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CompositionId is found by convention.
/// </summary>
public class Composition
{
    public int CompositionId { get; set; }
}
