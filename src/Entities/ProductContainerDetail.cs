namespace Entities.Entities;

/// <summary>
/// The key ProductContainerRowId is set in AppDbContext; ProductContainerId is required.
/// </summary>
public class ProductContainerDetail
{
    public Guid ProductContainerRowId { get; set; }

    public Guid ProductContainerId { get; set; }
}
