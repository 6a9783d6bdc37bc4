/*
 * Serves one order's detail lines in pages and leaves out lines whose ordered quantity is zero;
 * the context and mapper come from the inherited modify-time base controller.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using WebApi.Helper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync
{

    public class OrderDetailsController : BaseBigIModifyTimeController<OrderDetail, OrderDetailDto>
    {
        public OrderDetailsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
        [HttpGet("{orderId}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public async Task<ActionResult<List<OrderDetailDto>>> GetListAsync(Guid orderId, DateTime lastUpdateTime, int top, int skip)
        {
            try
            {
                // Sorting by OrderDetailId before Skip/Take gives consecutive calls a fixed row
                // order, so pages do not overlap; for example, skip 100 and top 50 returns the
                // 101st to 150th matching lines.
                var orderDetails = await _context.Set<OrderDetail>().Where(x=>x.OrderedQuantity != 0 && x.OrderId == orderId)
                    .OrderBy(x => x.OrderDetailId).Skip(skip).Take(top).ProjectTo<OrderDetailDto>(_mapper.ConfigurationProvider).ToListAsync();

                // An empty page, including one requested past the last line, answers 404 instead
                // of an empty list.
                if (!orderDetails.Any())
                {
                    return NotFound();
                }
                return Ok(orderDetails);
            }
            catch (Exception ex)
            {
                // Any exception from the query becomes a 400 carrying only the exception message.
                return BadRequest(new ErrorMessageModel<string>(ex.Message));
            }
        }

    }
}
