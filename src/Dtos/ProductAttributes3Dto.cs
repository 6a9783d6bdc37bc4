/*
 * Holds only the integer key of a ProductAttributes3 row.
 */
namespace Dtos;

public class ProductAttributes3Dto
{

    public int ProductAttributes3Id { get; set; }
}
