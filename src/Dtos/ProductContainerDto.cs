/*
 * Carries a product container keyed by GUID: an optional type, a required store, a text state, an
 * optional modify time, and nested detail rows.
 */
namespace Dtos;

public class ProductContainerDto
{

    public Guid ProductContainerId { get; set; }


    public int? ProductContainerTypeId { get; set; }


    public int StoreId { get; set; }


    public string ProductContainerState { get; set; }


    public DateTime? ModifyTime { get; set; }


    public List<ProductContainerDetailDto> ProductContainerDetails { get; set; }
}
