/*
 * Holds a container type's integer key and its text code.
 */
namespace Dtos;

public class ProductContainerTypeDto
{

    public int ProductContainerTypeId { get; set; }


    public string Code { get; set; }
}
