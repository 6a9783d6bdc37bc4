/*
 * Membership row that places one store in one store cluster.
 */
namespace Entities.Entities;

public class StoreClusterDetail
{
    public int StoreClusterDetailId { get; set; }

    public int StoreClusterId { get; set; }

    public int StoreId { get; set; }
}
