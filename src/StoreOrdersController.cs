/*
 * Extends BaseBigILastUpdateTimeController for store orders. Its GET override returns orders
 * changed after lastUpdateTime whose DeliveryStoreId equals storeId, paged in LastUpdateTime then
 * StoreOrderId order. An empty page comes back as 200 with an empty list. The POST upserts an
 * order and any of its details, then writes them all in one save.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebApi.Helper;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    public class StoreOrdersController : BaseBigILastUpdateTimeController<StoreOrder, StoreOrderDto>
    {
        public StoreOrdersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public override async Task<ActionResult<List<StoreOrderDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            try
            {
                var storeOrders = await _context.Set<StoreOrder>().Where(x => x.LastUpdateTime > lastUpdateTime).Where(x => x.DeliveryStoreId == storeId)
                    .OrderBy(x => x.LastUpdateTime).ThenBy(x => x.StoreOrderId).Skip(skip).Take(top).ProjectTo<StoreOrderDto>(_mapper.ConfigurationProvider).ToListAsync();
                foreach (var storeOrder in storeOrders)
                {
                    // When the details list is null, the null-conditional gives null and null > 0
                    // is false, so both null and empty lists skip the filter.
                    if (storeOrder.StoreOrderDetails?.Count > 0)
                    {
                        // Keeps only the details whose StoreOrderId matches their parent order,
                        // dropping any others from the projected list.
                        storeOrder.StoreOrderDetails = storeOrder.StoreOrderDetails.Where(x => x.StoreOrderId == storeOrder.StoreOrderId).ToList();
                    }
                }
                return Ok(storeOrders);
            }
            catch (Exception ex)
            {
                // Any failure in the query or the projection becomes a 400 holding only the
                // exception message.
                return BadRequest(new { message = ex.Message });
            }
        }

        // POST: api/StoreOrders
        [HttpPost]
        public async Task<IActionResult> PostStoreOrders([FromBody] StoreOrderDto storeOrderDto)
        {
            var storeOrder = await _context.UpsertEntityAsync<StoreOrder, StoreOrderDto>(_mapper, storeOrderDto, p => p.StoreOrderId);
            // A null details list is allowed, and in that case only the order itself is upserted.
            if (storeOrderDto.StoreOrderDetails != null)
            {
                foreach (var storeOrderDetailDto in storeOrderDto.StoreOrderDetails)
                {
                    var storeOrderDetailEntity = await _context.UpsertEntityAsync<StoreOrderDetail, StoreOrderDetailDto>(_mapper, storeOrderDetailDto, p => p.StoreOrderDetailId);
                }
            }
            // A single save writes the order and all its details together, after every upsert has
            // run.
            await _context.SaveChangesAsync();

            return Ok();
        }
    }

}
