/*
 * Store cluster whose ClusterCategoryId gives its category, such as DST or RPL.
 */
namespace Entities.Entities;

public class StoreCluster
{
    public int StoreClusterId { get; set; }

    public int ClusterCategoryId { get; set; }
}
