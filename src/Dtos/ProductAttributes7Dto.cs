/*
 * Holds only the integer key of a ProductAttributes7 row.
 */
namespace Dtos;

public class ProductAttributes7Dto
{

    public int ProductAttributes7Id { get; set; }
}
