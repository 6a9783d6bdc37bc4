/*
 * Holds a GUID key and the key of its container row.
 */
namespace Dtos;

public class ProductContainersSnDto
{

    public Guid ProductContainerSnid { get; set; }


    public Guid ProductContainerRowId { get; set; }
}
