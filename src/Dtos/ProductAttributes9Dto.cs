/*
 * Holds only the integer key of a ProductAttributes9 row.
 */
namespace Dtos;

public class ProductAttributes9Dto
{

    public int ProductAttributes9Id { get; set; }
}
