/*
 * Entity row that holds only its integer key, UnitsOfMeasureId.
 */
namespace Entities.Entities;

public class UnitsOfMeasure
{
    public int UnitsOfMeasureId { get; set; }
}
