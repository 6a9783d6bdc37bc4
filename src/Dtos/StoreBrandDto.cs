/*
 * Holds only the integer key of a store brand row.
 */
namespace Dtos;

public class StoreBrandDto
{

    public int StoreBrandId { get; set; }
}
