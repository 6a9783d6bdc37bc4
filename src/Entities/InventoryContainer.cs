namespace Entities.Entities;

/// <summary>
/// Belongs to Inventory through a shadow foreign key not declared on this class.
/// </summary>
public class InventoryContainer
{
    public Guid InventoryContainerId { get; set; }
}
