/*
 * Takes a store month close over POST, upserts it by StoreMonthCloseId, stamps two times on it and
 * saves it in one SaveChangesAsync call.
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
    public class StoreMonthClosesController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public StoreMonthClosesController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        // POST: api/StoreMonthCloses
        [HttpPost]
        public async Task<IActionResult> PostStoreMonthClose([FromBody] StoreMonthCloseDto storeMonthCloseDto)
        {
            var entity = await _context.UpsertEntityAsync<StoreMonthClose, StoreMonthCloseDto>(_mapper, storeMonthCloseDto, p => p.StoreMonthCloseId);
            // TransferTime is in UTC while ReceivedTime is in local server time, so the two values
            // differ by the server's UTC offset.
            entity.TransferTime = DateTime.UtcNow;
            entity.ReceivedTime = DateTime.Now;
            await _context.SaveChangesAsync();

            return Ok();
        }
    }
}
