/*
 * Holds only the integer key of a report parameter row.
 */
namespace Dtos;

public class ReportParameterDto
{

    public int ReportParameterId { get; set; }
}
