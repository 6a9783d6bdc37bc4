namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; LabelTypeId is found by convention.
/// </summary>
public class LabelType
{
    public int LabelTypeId { get; set; }
}
