/*
 * Entity row that holds only its integer key, ReportId.
 */
namespace Entities.Entities;

public class Report
{
    public int ReportId { get; set; }
}
