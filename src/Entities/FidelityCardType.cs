namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; FidelityCardTypeId is found by convention.
/// </summary>
public class FidelityCardType
{
    public int FidelityCardTypeId { get; set; }
}
