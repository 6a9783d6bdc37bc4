/*
 * Links one store id to one store cluster under its own key.
 */
namespace Dtos;

public class StoreClusterDetailDto
{

    public int StoreClusterDetailId { get; set; }


    public int StoreClusterId { get; set; }


    public int StoreId { get; set; }
}
