/*
 * Holds only the integer key of a product family row.
 */
namespace Dtos;

public class ProductFamilyDto
{

    public int ProductFamilyId { get; set; }
}
