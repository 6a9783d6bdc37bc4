namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes6Id is the type name plus Id.
/// </summary>
public class ProductAttributes6
{
    public int ProductAttributes6Id { get; set; }
}
