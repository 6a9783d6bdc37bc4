namespace Entities.Entities;

/// <summary>
/// Both links are nullable Guids with no navigations, so EF Core infers no relationship.
/// </summary>
public class EntranceGoodsDistribution
{
    public Guid EntranceGoodsDistributionId { get; set; }

    public Guid? EntranceGoodsId { get; set; }

    public Guid? DeliveryDocumentId { get; set; }
}
