namespace Entities.Entities;

/// <summary>
/// FeatureId is a required int with no navigation to Feature.
/// </summary>
public class FeatureValue
{
    public Guid FeatureValueId { get; set; }

    public int FeatureId { get; set; }

    public string Value { get; set; }
}
