/*
 * Holds a store cluster's key and its required cluster category key.
 */
namespace Dtos;

public class StoreClusterDto
{

    public int StoreClusterId { get; set; }


    public int ClusterCategoryId { get; set; }
}
