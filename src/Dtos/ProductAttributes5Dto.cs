/*
 * Holds only the integer key of a ProductAttributes5 row.
 */
namespace Dtos;

public class ProductAttributes5Dto
{

    public int ProductAttributes5Id { get; set; }
}
