namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes4Id is the type name plus Id.
/// </summary>
public class ProductAttributes4
{
    public int ProductAttributes4Id { get; set; }
}
