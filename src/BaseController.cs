using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Serves a reference table whole, each row as its DTO.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public abstract class BaseController<TEntity, TDto> : ControllerBase where TEntity : class
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    protected BaseController(AppDbContext context, IMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    [HttpGet]
    [ProducesResponseType(200)]
    public virtual async Task<ActionResult<List<TDto>>> GetListAsync(int storeId, int cashRegister)
    {
        return Ok(await _context.Set<TEntity>().ProjectTo<TDto>(_mapper.ConfigurationProvider).ToListAsync());
    }

    /// <summary>
    /// The ids of the stores of a company; without a company, of the company of storeId.
    /// </summary>
    protected async Task<List<int>> GetStoresForCompany(int? companyId, int storeId)
    {
        companyId ??= await _context.Stores.Where(s => s.StoreId == storeId).Select(s => (int?)s.CompanyId).FirstOrDefaultAsync();
        return await _context.Stores.Where(s => s.CompanyId == companyId).Select(s => s.StoreId).ToListAsync();
    }
}
