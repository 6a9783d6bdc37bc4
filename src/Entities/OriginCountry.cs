namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; OriginCountryId is found by convention.
/// </summary>
public class OriginCountry
{
    public int OriginCountryId { get; set; }
}
