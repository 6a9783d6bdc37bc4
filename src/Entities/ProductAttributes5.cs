namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes5Id is the type name plus Id.
/// </summary>
public class ProductAttributes5
{
    public int ProductAttributes5Id { get; set; }
}
