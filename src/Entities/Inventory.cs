namespace Entities.Entities;

/// <summary>
/// The child types declare no Inventory foreign key, so EF Core maps one as a shadow property.
/// </summary>
public class Inventory
{
    public Guid InventoryId { get; set; }

    public ICollection<InventoryContainer> InventoryContainers { get; set; } = new List<InventoryContainer>();

    public ICollection<InventoryDetail> InventoryDetails { get; set; } = new List<InventoryDetail>();
}
