/*
 * Takes its sync endpoints from BaseBigIModifyTimeController and adds a GET that lists template
 * ids.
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

public class ItemTemplatesController : BaseBigIModifyTimeController<ItemTemplate, ItemTemplateDto>
{

	public ItemTemplatesController(AppDbContext context,
		IMapper mapper)
        :base(context, mapper)
	{
		
	}


	/// <summary>
	/// Returns every ItemTemplateId in the table as a plain list of ints, with no filter or paging.
	/// </summary>
	[HttpGet("Ids")]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public async Task<ActionResult<List<int>>> GetIdsAsync()
    {
        var data = await _context.Set<ItemTemplate>()
            .Select(x => x.ItemTemplateId)
            .ToListAsync();

        return Ok(data);
    }


}
