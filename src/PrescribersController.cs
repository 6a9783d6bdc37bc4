/*
 * Exposes prescribers through the generic base controller and adds a POST that upserts one
 * prescriber from its DTO.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using WebApi.Helper;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{

    public class PrescribersController : BaseController<Prescriber, PrescriberDto>
    {
        public PrescribersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpPost]
        public async Task<IActionResult> SyncPrescribers([FromBody] PrescriberDto prescriberDto)
        {
            // The helper receives the mapper, the DTO and PrescriberId as the key selector.
            var prescriber = await _context.UpsertEntityAsync<Prescriber, PrescriberDto>(_mapper, prescriberDto, dto => dto.PrescriberId);
            // This save writes whatever the helper staged on the context. With no catch here,
            // exceptions propagate out of the action.
            await _context.SaveChangesAsync();
            return Ok(new ResponseMessageModel<string>("Prescriber synced successfully"));
        }

    }
}
