namespace Entities.Entities;

/// <summary>
/// Only the Guid key is mapped; it is found by convention.
/// </summary>
public class Prescriber
{
    public Guid PrescriberId { get; set; }
}
