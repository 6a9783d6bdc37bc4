/*
 * Holds only the integer key of a ProductAttributes4 row.
 */
namespace Dtos;

public class ProductAttributes4Dto
{

    public int ProductAttributes4Id { get; set; }
}
