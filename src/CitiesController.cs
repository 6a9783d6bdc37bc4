/*
 * Returns cities ordered by id, projected to CityDto inside the database query, with optional
 * paging taken from the top and skip query-string values. The two helpers read those values and
 * fall back to no value or zero on missing, unparsable, zero or negative input.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using WebApi.Models.Api;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;


namespace WebApi.Controllers.Sync;

public class CitiesController : BaseController<City, CityDto>
{
    public CitiesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }


    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public override async Task<ActionResult<List<CityDto>>> GetListAsync(int storeId, int cashRegister)
    {
                
        try
        {
            var top = GetPositiveQueryInt("top");
            var skip = GetNonNegativeQueryInt("skip");

            // Ordering by CityId before Skip/Take keeps pages stable from one call to the next.
            var query = _context.Cities
                .AsNoTracking()
                .OrderBy(x => x.CityId)
                .ProjectTo<CityDto>(_mapper.ConfigurationProvider);


            // Paging applies only when a positive top is given, so skip alone is ignored: ?skip=20
            // returns every city, while ?top=10&skip=20 returns cities 21 to 30 in id order.
            if (top.HasValue)
            {
                query = query.Skip(skip).Take(top.Value);
            }

            var items = await query.ToListAsync();
            return Ok(items);
        }
        catch (Exception ex)
        {
            return BadRequest(new ApiResponse<string>(ex.Message));
        }

    }

    private int? GetPositiveQueryInt(string name)
    {
        if (!Request.Query.TryGetValue(name, out var value))
            return null;

        if (!int.TryParse(value.ToString(), out var number))
            return null;

        if (number <= 0)
            return null;

        return number;
    }

    private int GetNonNegativeQueryInt(string name)
    {
        if (!Request.Query.TryGetValue(name, out var value))
            return 0;

        if (!int.TryParse(value.ToString(), out var number))
            return 0;

        if (number <= 0)
            return 0;

        return number;
    }


}
