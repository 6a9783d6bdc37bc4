namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; LinkageId is found by convention.
/// </summary>
public class Linkage
{
    public int LinkageId { get; set; }
}
