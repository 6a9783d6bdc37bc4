namespace Dtos;

/// <summary>
/// Holds only the TileMenuStyle key; no other column is carried.
/// </summary>
public class TileMenuStyleDto
{

    public int TileMenuStyleId { get; set; }
}
