using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Serves a large table page by page: the rows whose ModifyTime is after lastUpdateTime, in
/// ModifyTime order. An empty page answers 404.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public abstract class BaseBigIModifyTimeController<TEntity, TDto> : ControllerBase where TEntity : class
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    protected BaseBigIModifyTimeController(AppDbContext context, IMapper mapper)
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
            .Where(x => EF.Property<DateTime?>(x, "ModifyTime") > lastUpdateTime)
            .OrderBy(x => EF.Property<DateTime?>(x, "ModifyTime"))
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
