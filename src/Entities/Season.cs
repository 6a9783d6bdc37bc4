/*
 * Entity row that holds only its integer key, SeasonId.
 */
namespace Entities.Entities;

public class Season
{
    public int SeasonId { get; set; }
}
