/*
 * Holds a reorder point key, its store cluster key, and a modify time.
 */
namespace Dtos;

public class ReorderPointDto
{

    public int ReorderPointId { get; set; }


    public int StoreClusterId { get; set; }


    public DateTime? ModifyTime { get; set; }
}
