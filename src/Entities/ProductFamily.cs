namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ProductFamilyId is found by convention.
/// </summary>
public class ProductFamily
{
    public int ProductFamilyId { get; set; }
}
