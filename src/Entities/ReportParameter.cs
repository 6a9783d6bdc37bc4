/*
 * Entity row that holds only its integer key, ReportParameterId.
 */
namespace Entities.Entities;

public class ReportParameter
{
    public int ReportParameterId { get; set; }
}
