namespace Dtos;

/// <summary>
/// Holds only the TileMenuCategory key; no other column is carried.
/// </summary>
public class TileMenuCategoryDto
{

    public int TileMenuCategoryId { get; set; }
}
