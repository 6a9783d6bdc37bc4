/*
 * Accepts a clinical status by POST, hands it to the context's UpsertEntityAsync helper keyed by
 * ClinicalStatusId, stamps the receive time and saves. Other behavior comes from
 * BaseBigIModifyTimeController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;
using WebApi.Helper;
using WebApi.Models.Api;

namespace WebApi.Controllers.Sync
{
    public class ClinicalStatusController : BaseBigIModifyTimeController<ClinicalStatus, ClinicalStatusDto>
    {
        public ClinicalStatusController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

       
        
        [HttpPost]
        public async Task<IActionResult> SyncClinicalStatus([FromBody] ClinicalStatusDto clinicalStatusDto)
        {

            var item = await _context.UpsertEntityAsync<ClinicalStatus, ClinicalStatusDto>(
               _mapper,
                clinicalStatusDto, dto => dto.ClinicalStatusId);

            

            // Set on the item returned by the helper and before SaveChangesAsync, so it is written
            // in the same save, in UTC.
            item.ReceiveTime = DateTime.UtcNow;

            await _context.SaveChangesAsync();

            return Ok(new ApiSuccessResponse<string>("ClinicalStatus synced successfully"));
        }


    }
}
