/*
 * Serves the cause list with each name translated into the requested store language when a
 * matching translation row exists, otherwise keeping the cause's own name. GroupJoin followed by
 * SelectMany over DefaultIfEmpty forms a left outer join, so every cause appears exactly once per
 * matching translation or once with none, and the query runs in the database through the injected
 * context. Any exception becomes a 400 response carrying its message.
 */
using Entities;
using Entities.Entities;

using Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Microsoft.EntityFrameworkCore;

using WebApi.Models.Api;

namespace WebApi.Controllers.Sync;


[Authorize]
[Route("api/[controller]")]
[ApiController]
public class CausesController : ControllerBase
{
    private readonly AppDbContext _context;

    public CausesController(AppDbContext context)
    {
        _context = context;
      
    }

    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public async Task<ActionResult<List<CauseDto>>> GetCausesAsync(
      int storeId,
      int cashRegister,
      string storeCountryLanguageId
    )
    {
      try
      {
        // Translations match on Category "Causes", Key equal to the cause id as text and the given
        // LanguageId; for example cause 7 with language L matches only the row ("Causes", "7", L).
        var items = await _context.Causes.GroupJoin(
          _context.Translations,
          c => new { Category = "Causes", Key = c.CauseId.ToString(), LanguageId = storeCountryLanguageId },
          t => new { t.Category, t.Key, t.LanguageId },
          (c, tg) => new { c, tg } // {Cause, Translation}
        ).SelectMany(
          x => x.tg.DefaultIfEmpty(),
          // not all the causes have a translation
          // if the translation is null, we will use the original cause
          (c, t) => new CauseDto
          {
            CauseId = c.c.CauseId,
            Name = t.Name ?? c.c.Name,
            CauseSign = c.c.CauseSign,
            CauseGroupId = c.c.CauseGroupId,
            IsSystemReserved = c.c.IsSystemReserved,
            RelatedEntityFilter = c.c.RelatedEntityFilter,
            IsManualMovementAllowed = c.c.IsManualMovementAllowed,
            RelatedEntityType = c.c.RelatedEntityType,
            ExternalCode = c.c.ExternalCode,
            IsEnabled = c.c.IsEnabled,
            WarehouseTypeId = c.c.WarehouseTypeId,
            IsAuthorizationRequired = c.c.IsAuthorizationRequired
          }
        ).ToListAsync();
  
        return Ok(items);
      }
      catch (Exception ex)
      {
        return BadRequest(new ApiResponse<string>(ex.Message));
      }

    }


}
