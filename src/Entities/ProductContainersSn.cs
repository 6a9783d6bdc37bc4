namespace Entities.Entities;

/// <summary>
/// The key ProductContainerSnid is set in AppDbContext; each row links to a detail by
/// ProductContainerRowId.
/// </summary>
public class ProductContainersSn
{
    public Guid ProductContainerSnid { get; set; }

    public Guid ProductContainerRowId { get; set; }
}
