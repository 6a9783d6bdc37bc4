/*
 * Reorder point of a store cluster, with its last change time.
 */
namespace Entities.Entities;

public class ReorderPoint
{
    public int ReorderPointId { get; set; }

    public int StoreClusterId { get; set; }

    public DateTime? ModifyTime { get; set; }
}
