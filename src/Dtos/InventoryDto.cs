/*
 * Holds an inventory's GUID key with nested lists of its containers and detail rows.
 */
namespace Dtos;

public class InventoryDto
{

    public Guid InventoryId { get; set; }


    public List<InventoryContainerDto> InventoryContainers { get; set; }


    public List<InventoryDetailDto> InventoryDetails { get; set; }
}
