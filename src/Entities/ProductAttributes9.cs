namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes9Id is the type name plus Id.
/// </summary>
public class ProductAttributes9
{
    public int ProductAttributes9Id { get; set; }
}
