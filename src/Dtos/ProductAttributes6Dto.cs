/*
 * Holds only the integer key of a ProductAttributes6 row.
 */
namespace Dtos;

public class ProductAttributes6Dto
{

    public int ProductAttributes6Id { get; set; }
}
