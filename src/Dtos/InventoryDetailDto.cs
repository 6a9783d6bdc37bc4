/*
 * Holds only the GUID key of an inventory detail row.
 */
namespace Dtos;

public class InventoryDetailDto
{

    public Guid InventoryDetailId { get; set; }
}
