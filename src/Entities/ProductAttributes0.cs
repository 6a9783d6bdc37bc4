namespace Entities.Entities;

/// <summary>
/// The key ProductAttributes0Id is the type name plus Id.
/// </summary>
public class ProductAttributes0
{
    public int ProductAttributes0Id { get; set; }
}
