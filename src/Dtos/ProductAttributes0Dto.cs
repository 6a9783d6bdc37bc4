/*
 * Holds only the integer key of a ProductAttributes0 row.
 */
namespace Dtos;

public class ProductAttributes0Dto
{

    public int ProductAttributes0Id { get; set; }
}
