namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ItemTemplateRowTypeId is found by convention.
/// </summary>
public class ItemTemplateRowType
{
    public int ItemTemplateRowTypeId { get; set; }
}
