/*
 * Holds a container row's GUID key, its container's key, and nested Sn rows.
 */
namespace Dtos;

public class ProductContainerDetailDto
{

    public Guid ProductContainerRowId { get; set; }


    public Guid ProductContainerId { get; set; }


    public List<ProductContainersSnDto> ProductContainersSns { get; set; }
}
