namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes2Id is the type name plus Id.
/// </summary>
public class ProductAttributes2
{
    public int ProductAttributes2Id { get; set; }
}
