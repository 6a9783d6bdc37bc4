namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ColorGroupId is found by convention.
/// </summary>
public class ColorGroup
{
    public int ColorGroupId { get; set; }
}
