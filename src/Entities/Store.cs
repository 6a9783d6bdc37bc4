/*
 * Store entity with company, country and an optional distribution store cluster.
 */
namespace Entities.Entities;

public class Store
{
    public int StoreId { get; set; }

    public int CompanyId { get; set; }

    public int CountryId { get; set; }

    public int? DistributionStoreClusterId { get; set; }
}
