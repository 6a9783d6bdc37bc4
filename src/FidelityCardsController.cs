/*
 * Serves fidelity cards read-only as FidelityCardDto, narrowed to one contact. Two GET actions
 * share the injected context and mapper: a paged list and an unpaged download. Both map to the DTO
 * inside the database query and turn any exception into a 400 response whose body carries the
 * exception message.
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

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class FidelityCardsController : ControllerBase
{

	protected readonly AppDbContext _context;
	protected readonly IMapper _mapper;

	public FidelityCardsController(AppDbContext context,
		IMapper mapper)
	{
		_context = context;
		_mapper = mapper;
	}

	[HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<FidelityCardDto>>> GetListAsync(int storeId, int cashRegister, int skip = 0, int top = 25000, Guid contactId = default)
	{
		try
		{
			// Filters by contact, orders, then pages. With skip=50 and top=25 it returns rows 51
			// to 75 of the filtered set. ProjectTo builds the DTO mapping into the SQL itself.
			var data = await _context.FidelityCards.Where(x => x.ContactId == contactId).OrderBy(x => x.ContactId).Skip(skip).Take(top).ProjectTo<FidelityCardDto>(_mapper.ConfigurationProvider).ToListAsync();
			return Ok(data);
		}
		catch (Exception ex)
		{
			// Any failure in the query, including mapping setup, is reported as a 400 with just
			// the message text.
			return BadRequest(new { message = ex.Message });
		}
	}

	[HttpGet("Download")]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<FidelityCardDto>>> GetDownloadAsync(int storeId, int cashRegister, Guid contactId = default)
	{
		try
		{
			// Same filter and projection as the list but with no Skip or Take, so every card of
			// the contact comes back in one response.
			var data = await _context.FidelityCards.Where(x => x.ContactId == contactId).ProjectTo<FidelityCardDto>(_mapper.ConfigurationProvider).ToListAsync();
			return Ok(data);
		}
		catch (Exception ex)
		{
			return BadRequest(new { message = ex.Message });
		}
	}

}
