namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ProducerId is found by convention.
/// </summary>
public class Producer
{
    public int ProducerId { get; set; }
}
