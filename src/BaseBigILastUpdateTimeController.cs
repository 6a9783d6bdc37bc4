using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Serves a large table page by page: the rows whose LastUpdateTime is after lastUpdateTime, in
/// LastUpdateTime order. An empty page answers 404.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public abstract class BaseBigILastUpdateTimeController<TEntity, TDto> : ControllerBase where TEntity : class
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    protected BaseBigILastUpdateTimeController(AppDbContext context, IMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<TDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
    {
        var items = await _context.Set<TEntity>()
            .Where(x => EF.Property<DateTime?>(x, "LastUpdateTime") > lastUpdateTime)
            .OrderBy(x => EF.Property<DateTime?>(x, "LastUpdateTime"))
            .Skip(skip).Take(top)
            .ProjectTo<TDto>(_mapper.ConfigurationProvider)
            .ToListAsync();

        if (items.Count == 0)
        {
            return NotFound();
        }
        return Ok(items);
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
