/*
 * Entity row that holds only its integer key, TileMenuStyleId.
 */
namespace Entities.Entities;

public class TileMenuStyle
{
    public int TileMenuStyleId { get; set; }
}
