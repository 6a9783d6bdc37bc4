namespace Entities.Entities;

/// <summary>
/// The int key is found by convention; ModifyTime is nullable.
/// </summary>
public class ItemTemplate
{
    public int ItemTemplateId { get; set; }

    public DateTime? ModifyTime { get; set; }
}
