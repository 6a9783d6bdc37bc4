/*
 * Entity row that holds only its integer key, WarehouseTypeId.
 */
namespace Entities.Entities;

public class WarehouseType
{
    public int WarehouseTypeId { get; set; }
}
