namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ProducerTypeId is found by convention.
/// </summary>
public class ProducerType
{
    public int ProducerTypeId { get; set; }
}
