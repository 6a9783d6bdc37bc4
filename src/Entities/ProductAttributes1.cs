namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes1Id is the type name plus Id.
/// </summary>
public class ProductAttributes1
{
    public int ProductAttributes1Id { get; set; }
}
