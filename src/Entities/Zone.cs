/*
 * Entity row that holds only its integer key, ZoneId.
 */
namespace Entities.Entities;

public class Zone
{
    public int ZoneId { get; set; }
}
