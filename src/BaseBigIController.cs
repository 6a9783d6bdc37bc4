using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Serves a large table page by page: the rows whose change time (the column named by the
/// subclass) is after lastUpdateTime, in change order, then key order. An empty page answers 404.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public abstract class BaseBigIController<TEntity, TDto> : ControllerBase where TEntity : class
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    private readonly string _changeTimeColumn;
    private readonly string _keyColumn;

    protected BaseBigIController(AppDbContext context, IMapper mapper, string changeTimeColumn)
    {
        _context = context;
        _mapper = mapper;
        _changeTimeColumn = changeTimeColumn;
        _keyColumn = context.Model.FindEntityType(typeof(TEntity)).FindPrimaryKey().Properties[0].Name;
    }

    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<TDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
    {
        var items = await _context.Set<TEntity>()
            .Where(x => EF.Property<DateTime?>(x, _changeTimeColumn) > lastUpdateTime)
            .OrderBy(x => EF.Property<DateTime?>(x, _changeTimeColumn)).ThenBy(x => EF.Property<object>(x, _keyColumn))
            .Skip(skip).Take(top)
            .ProjectTo<TDto>(_mapper.ConfigurationProvider)
            .ToListAsync();

        if (items.Count == 0)
        {
            return NotFound();
        }
        return Ok(items);
    }
}
