namespace Entities.Entities;

/// <summary>
/// The int key FeatureId is found by convention.
/// </summary>
public class Feature
{
    public int FeatureId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }
}
