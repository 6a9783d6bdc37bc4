namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes8Id is the type name plus Id.
/// </summary>
public class ProductAttributes8
{
    public int ProductAttributes8Id { get; set; }
}
