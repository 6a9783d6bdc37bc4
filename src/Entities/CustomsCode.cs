namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CustomsCodeId is found by convention.
/// </summary>
public class CustomsCode
{
    public int CustomsCodeId { get; set; }
}
