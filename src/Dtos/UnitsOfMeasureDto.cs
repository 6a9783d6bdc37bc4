namespace Dtos;

/// <summary>
/// Holds only the UnitsOfMeasure key; no other column is carried.
/// </summary>
public class UnitsOfMeasureDto
{

    public int UnitsOfMeasureId { get; set; }
}
