namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; DefaultCauseId is found by convention.
/// </summary>
public class DefaultCause
{
    public int DefaultCauseId { get; set; }
}
