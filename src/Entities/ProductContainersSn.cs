namespace Entities.Entities;

public class ProductContainersSn
{
    public Guid ProductContainerSnid { get; set; }
}
