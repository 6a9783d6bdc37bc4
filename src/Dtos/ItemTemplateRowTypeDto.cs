namespace Dtos;

/// <summary>
/// Carries only the key; no other column reaches the client.
/// </summary>
public class ItemTemplateRowTypeDto
{

    public int ItemTemplateRowTypeId { get; set; }
}
