/*
 * Entity row that holds only its integer key, TileMenuCategoryId.
 */
namespace Entities.Entities;

public class TileMenuCategory
{
    public int TileMenuCategoryId { get; set; }
}
