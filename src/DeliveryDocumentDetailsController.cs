/*
 * Returns one page of the detail lines of a single delivery document as DTOs, filtering by
 * document id and paging by detail id. An empty page becomes 404 and any exception becomes 400.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Dtos;

namespace WebApi.Controllers.Sync;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class DeliveryDocumentDetailsController : ControllerBase
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    public DeliveryDocumentDetailsController(AppDbContext context, IMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<DeliveryDocumentDetailDto>>> GetListAsync(
        int storeId, 
        int cashRegister,
        int skip, 
        int top,
        Guid deliveryDocumentId)
    {
        try
        {
            var queryDb = _context.DeliveryDocumentDetails.Where(x => x.DeliveryDocumentId == deliveryDocumentId);
            // Ordering by the detail id keeps pages repeatable, so with skip 20 and top 10 the
            // call returns the 21st to 30th matching lines.
            var q = await queryDb.OrderBy(x => x.DeliveryDocumentDetailsId)
                .Skip(skip)
                .Take(top)
                .ProjectTo<DeliveryDocumentDetailDto>(_mapper.ConfigurationProvider)
                .ToListAsync();

            // A document with no lines and a skip past the last line both give 404, not an empty
            // list.
            if (q.Count == 0)
            {
                return NotFound();
            }

            return Ok(q);
        }
        catch (Exception e)
        {
            return BadRequest(new { message = e.Message });
        }


    }
    



}
