namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; EF Core finds CityId by convention.
/// </summary>
public class City
{
    public int CityId { get; set; }
}
