namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ProducerLineId is found by convention.
/// </summary>
public class ProducerLine
{
    public int ProducerLineId { get; set; }
}
