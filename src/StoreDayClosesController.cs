/*
 * Takes a store day close over POST and upserts it, each of its VAT lines and each of its money
 * movements, keyed by their own ID properties. Every money movement gets ReceiveTime and the day
 * close gets ReceivedTime, both in local server time. All upserts are written by one
 * SaveChangesAsync call.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using WebApi.Helper;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class StoreDayClosesController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public StoreDayClosesController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }
        // POST: api/StoreDayCloses
        [HttpPost]
        public async Task<IActionResult> PostStoreDayClose([FromBody] StoreDayCloseDto storeDayCloseDto)
        {
            var entity = await _context.UpsertEntityAsync<StoreDayClose, StoreDayCloseDto>(_mapper, storeDayCloseDto, p => p.StoreDayCloseId);

            // Both StoreDayCloseVats and MoneyMovements must be non-null, because foreach over a
            // null collection throws; an empty list simply adds nothing.
            foreach (var storeDayCloseVatItem in storeDayCloseDto.StoreDayCloseVats)
            {
                await _context.UpsertEntityAsync<StoreDayCloseVat, StoreDayCloseVatDto>(_mapper, storeDayCloseVatItem, p => p.StoreDayCloseVatId);
            }
            foreach (var item in storeDayCloseDto.MoneyMovements)
            {
                var moneyMovement = await _context.UpsertEntityAsync<MoneyMovement, MoneyMovementDto>(_mapper, item, p => p.MoneyMovementId);
                moneyMovement.ReceiveTime = DateTime.Now;
            }
            entity.ReceivedTime = DateTime.Now;

            // One save covers the header, VAT lines and movements, so none of them is written
            // before all upserts and time stamps are applied.
            await _context.SaveChangesAsync();

            return Ok();
        }
    }
}
