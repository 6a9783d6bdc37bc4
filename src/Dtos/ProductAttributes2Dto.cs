/*
 * Holds only the integer key of a ProductAttributes2 row.
 */
namespace Dtos;

public class ProductAttributes2Dto
{

    public int ProductAttributes2Id { get; set; }
}
