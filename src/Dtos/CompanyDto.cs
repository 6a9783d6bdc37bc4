/*
 * Holds only the integer key of a company row.
 */
namespace Dtos;

public class CompanyDto
{

    public int CompanyId { get; set; }
}
