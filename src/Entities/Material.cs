namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; MaterialId is found by convention.
/// </summary>
public class Material
{
    public int MaterialId { get; set; }
}
