namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ColorId is found by convention.
/// </summary>
public class Color
{
    public int ColorId { get; set; }
}
