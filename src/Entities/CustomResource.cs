namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CustomResourceId is found by convention.
/// </summary>
public class CustomResource
{
    public int CustomResourceId { get; set; }
}
