/*
 * Holds only the integer key of a ProductAttributes1 row.
 */
namespace Dtos;

public class ProductAttributes1Dto
{

    public int ProductAttributes1Id { get; set; }
}
