namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes7Id is the type name plus Id.
/// </summary>
public class ProductAttributes7
{
    public int ProductAttributes7Id { get; set; }
}
