namespace Dtos;

/// <summary>
/// Holds only the Zone key; no other column is carried.
/// </summary>
public class ZoneDto
{

    public int ZoneId { get; set; }
}
