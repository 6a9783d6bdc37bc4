namespace Entities.Entities;

/// <summary>
/// ClusterCategoryId is the convention key; BuyerPlan refers to it by id only.
/// </summary>
public class ClusterCategory
{
    public int ClusterCategoryId { get; set; }

    public string Code { get; set; }
}
