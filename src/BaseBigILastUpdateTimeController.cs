using AutoMapper;
using Entities;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Pages a large table in LastUpdateTime order.
/// </summary>
public abstract class BaseBigILastUpdateTimeController<TEntity, TDto> : BaseBigIController<TEntity, TDto> where TEntity : class
{
    protected BaseBigILastUpdateTimeController(AppDbContext context, IMapper mapper) : base(context, mapper, "LastUpdateTime")
    {
    }

    /// <summary>
    /// The distribution cluster of the store, the one a till passes to GET api/Products.
    /// </summary>
    protected int? GetDistributionStoreClusterId(int storeId)
    {
        return _context.Stores.Where(s => s.StoreId == storeId).Select(s => s.DistributionStoreClusterId).FirstOrDefault();
    }

    /// <summary>
    /// The products of a distribution cluster: those of no cluster and those of this one, as
    /// GET api/Products filters them.
    /// </summary>
    protected List<string> GetDistributionStoreClusterProducts(int? clusterId)
    {
        return _context.Products
            .Where(p => p.DistributionStoreClusterId == null || p.DistributionStoreClusterId == clusterId)
            .Select(p => p.ProductId)
            .ToList();
    }
}
