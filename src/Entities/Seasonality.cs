/*
 * Entity row that holds only its integer key, SeasonalityId.
 */
namespace Entities.Entities;

public class Seasonality
{
    public int SeasonalityId { get; set; }
}
