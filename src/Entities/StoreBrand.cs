/*
 * Entity row that holds only its integer key, StoreBrandId.
 */
namespace Entities.Entities;

public class StoreBrand
{
    public int StoreBrandId { get; set; }
}
