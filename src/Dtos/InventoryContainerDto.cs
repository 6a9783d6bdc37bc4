/*
 * Holds only the GUID key of an inventory container row.
 */
namespace Dtos;

public class InventoryContainerDto
{

    public Guid InventoryContainerId { get; set; }
}
