namespace Entities.Entities;

/// <summary>
/// The int key is found by convention; Code is plain text.
/// </summary>
public class ProductContainerType
{
    public int ProductContainerTypeId { get; set; }

    public string Code { get; set; }
}
