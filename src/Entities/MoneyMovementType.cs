namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; MoneyMovementTypeId is found by convention.
/// </summary>
public class MoneyMovementType
{
    public int MoneyMovementTypeId { get; set; }
}
