namespace Dtos;

/// <summary>
/// Holds only the WarehouseType key; no other column is carried.
/// </summary>
public class WarehouseTypeDto
{

    public int WarehouseTypeId { get; set; }
}
