/*
 * Overrides the inherited list action so that licenses come back only for the requested store and
 * cash register.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

public class LicensesController : BaseController<License, LicenseDto>
{

	public LicensesController(AppDbContext context,
		IMapper mapper)
        :base(context, mapper)
	{
		
	}

    [HttpGet]
    [ProducesResponseType(200)]
    public override async Task<ActionResult<List<LicenseDto>>> GetListAsync(int storeId, int cashRegister)
    {

        // Reads with AsNoTracking, since rows are only read. Both store and register must match,
        // and ProjectTo maps to LicenseDto inside the query, with no paging.
        var data = await _context.Licenses.AsNoTracking()
                .Where(license =>
                license.StoreId == storeId &&
                license.CashRegister == cashRegister)
                .ProjectTo<LicenseDto>(_mapper.ConfigurationProvider)
                .ToListAsync();


        return Ok(data);
    }

}
