namespace Entities.Entities;

/// <summary>
/// The int key EventId is found by convention.
/// </summary>
public class Event
{
    public int EventId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }
}
