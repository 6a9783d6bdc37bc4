namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes3Id is the type name plus Id.
/// </summary>
public class ProductAttributes3
{
    public int ProductAttributes3Id { get; set; }
}
