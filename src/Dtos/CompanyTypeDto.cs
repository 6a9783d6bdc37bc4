/*
 * Holds only the integer key of a company type row.
 */
namespace Dtos;

public class CompanyTypeDto
{

    public int CompanyTypeId { get; set; }
}
