/*
 * Holds only the integer key of a report row.
 */
namespace Dtos;

public class ReportDto
{

    public int ReportId { get; set; }
}
