/*
 * Holds only the integer key of a ProductAttributes8 row.
 */
namespace Dtos;

public class ProductAttributes8Dto
{

    public int ProductAttributes8Id { get; set; }
}
