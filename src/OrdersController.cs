/*
 * Exchanges orders with clients. The GET returns orders for one delivery store that changed after
 * a given time, in pages, with zero-quantity lines removed. The POST upserts an order together
 * with its actions and lines, and for each line its discounts, customizations, action details and
 * glass row. Each row is looked up by key, created when absent, overwritten from the DTO by the
 * mapper and saved at once, so the order is stored before its children. The context and mapper
 * shared by both actions come from the base controller.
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

    public class OrdersController : BaseBigIModifyTimeController<Order, OrderDto>
    {
        public OrdersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<OrderDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            try
            {
                // Only rows with ModifyTime strictly after lastUpdateTime match. Ordering by
                // ModifyTime and then OrderId keeps ties in a fixed order, so skip/take pages stay
                // stable. For example, a lastUpdateTime of 10:00 with top 100 and skip 0 returns
                // the first 100 of the store's orders modified after 10:00.
                var orders = await _context.Set<Order>().Where(x => x.ModifyTime > lastUpdateTime)
                    .Where(x=>x.DeliveryStoreId == storeId)
                    .OrderBy(x => x.ModifyTime).ThenBy(x => x.OrderId).Skip(skip).Take(top).ProjectTo<OrderDto>(_mapper.ConfigurationProvider).ToListAsync();
                
                foreach (var order in orders)
                {
                    // This runs on the projected DTOs in memory. It removes zero-quantity lines
                    // and keeps only lines whose OrderId matches the parent order.
                    order.OrderDetails = order.OrderDetails.Where(x => x.OrderedQuantity != 0 && x.OrderId == order.OrderId).ToList();
                    if(order.OrderDetails is not null && order.OrderDetails.Any())
                    {
                        foreach (var orderDetail in order.OrderDetails)
                        {
                            // Each line keeps only the discounts whose OrderDetailId equals that
                            // line's id.
                            orderDetail.OrderDetailDiscounts = orderDetail.OrderDetailDiscounts.Where(x => x.OrderDetailId == orderDetail.OrderDetailId).ToList();
                        }
                    }
                    
                }

                // An empty page answers 404, including when skip is past the last matching order.
                if (!orders.Any())
                {
                    return NotFound();
                }
                return Ok(orders);
            }
            catch (Exception ex)
            {
                // Query or filtering exceptions become a 400 carrying the exception message.
                return BadRequest(new ErrorMessageModel<string>(ex.Message));
            }
        }

        [HttpPost]
        public async Task<IActionResult> SyncOrders([FromBody] OrderDto order)
        {
            try
            {
                // FindAsync looks up the primary key among tracked entities first and then in the
                // database. A null result means the order is new, so an empty entity is added
                // before mapping and the save then inserts it.
                var newEntity = await _context.Set<Order>().FindAsync(order.OrderId);
                if (newEntity == null)
                {
                    newEntity = new Order();
                    _context.Set<Order>().Add(newEntity);
                }
                // Mapping onto the tracked entity lets change tracking turn the copied values into
                // an insert or an update.
                _mapper.Map(order, newEntity);
                // Saving here stores the order row before any child row is processed.
                await _context.SaveChangesAsync();

                // Each action is upserted by OrderActionId and saved on its own. A null collection
                // throws and ends in the 500 response. Rows saved before a failure stay stored.
                foreach (var orderAction in order.OrderActions)
                {
                    var newEntityOrderAction = await _context.Set<OrderAction>().FindAsync(orderAction.OrderActionId);
                    if (newEntityOrderAction == null)
                    {
                        newEntityOrderAction = new OrderAction();
                        _context.Set<OrderAction>().Add(newEntityOrderAction);
                    }
                    _mapper.Map(orderAction, newEntityOrderAction);
                    await _context.SaveChangesAsync();
                }

               
                // Each line is upserted by OrderDetailId and saved before its own child rows.
                foreach (var orderDetail in order.OrderDetails)
                {
                    var newEntityOrderDetail = await _context.Set<OrderDetail>().FindAsync(orderDetail.OrderDetailId);
                    if (newEntityOrderDetail == null)
                    {
                        newEntityOrderDetail = new OrderDetail();
                        _context.Set<OrderDetail>().Add(newEntityOrderDetail);
                    }
                    _mapper.Map(orderDetail, newEntityOrderDetail);
                    await _context.SaveChangesAsync();

                    foreach (var orderDetailDiscount in orderDetail.OrderDetailDiscounts)
                    {
                        // Discounts are matched on OrderDiscountId.
                        var existingDiscount = await _context.Set<OrderDetailDiscount>().FindAsync(orderDetailDiscount.OrderDiscountId);
                        if (existingDiscount == null)
                        {
                            existingDiscount = new OrderDetailDiscount();
                            _context.Set<OrderDetailDiscount>().Add(existingDiscount);
                        }
                        _mapper.Map(orderDetailDiscount, existingDiscount);
                        await _context.SaveChangesAsync();
                    }

                    foreach (var orderDetailCustomization in orderDetail.OrderDetailCustomizations)
                    {
                        // Customizations are matched on OrderDetailCustomizationId.
                        var existingDiscount = await _context.Set<OrderDetailCustomization>().FindAsync(orderDetailCustomization.OrderDetailCustomizationId);
                        if (existingDiscount == null)
                        {
                            existingDiscount = new OrderDetailCustomization();
                            _context.Set<OrderDetailCustomization>().Add(existingDiscount);
                        }
                        _mapper.Map(orderDetailCustomization, existingDiscount);
                        await _context.SaveChangesAsync();
                    }
                 

                    foreach (var orderActionDetail in orderDetail.OrderActionDetails)
                    {
                        // Action details are matched on OrderActionDetailId.
                        var existingDiscount = await _context.Set<OrderActionDetail>().FindAsync(orderActionDetail.OrderActionDetailId);
                        if (existingDiscount == null)
                        {
                            existingDiscount = new OrderActionDetail();
                            _context.Set<OrderActionDetail>().Add(existingDiscount);
                        }
                        _mapper.Map(orderActionDetail, existingDiscount);
                        await _context.SaveChangesAsync();
                    }
                    // The glass row shares its key with the order line, so each line has at most
                    // one, and a line sent without one has none.
                    if (orderDetail.OrderDetailGlass != null)
                    {
                        // The lookup uses the OrderDetailId carried on the glass DTO itself.
                        var existingglass = await _context.Set<OrderDetailGlass>().FindAsync(orderDetail.OrderDetailGlass.OrderDetailId);
                        if (existingglass == null)
                        {
                            existingglass = new OrderDetailGlass();
                            _context.Set<OrderDetailGlass>().Add(existingglass);
                        }
                        _mapper.Map(orderDetail.OrderDetailGlass, existingglass);
                        await _context.SaveChangesAsync();
                    }
                }
                // This success message is reached only after every row in the payload has been
                // saved.
                return Ok(new ResponseMessageModel<string>("Order synced successfully"));
            }
            catch (Exception ex)
            {
                // Any failure returns 500 with the exception message appended to fixed text. Rows
                // saved by earlier calls in the loop remain.
                return StatusCode(500, "Error updating Orders : " + ex.Message);
            }
        }

        
     

    }
}
