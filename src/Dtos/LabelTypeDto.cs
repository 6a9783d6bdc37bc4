/*
 * Holds only the integer key of a label type row.
 */
namespace Dtos;

public class LabelTypeDto
{

    public int LabelTypeId { get; set; }
}
