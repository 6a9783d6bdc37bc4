/*
 * Syncs purchase orders between the server and stores. The read side returns one store's changed
 * orders as DTO trees of order, buyer plan, products and styles. Each order must be in state "CRT"
 * or "SNT", and the results are paged in a fixed order. The write side upserts an incoming order
 * tree one level at a time: first the order, then each product, then that product's styles. Each
 * level is saved with explicit identity values under SQL Server's IDENTITY_INSERT, and the change
 * tracker is cleared between saves.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using WebApi.Helper;

namespace WebApi.Controllers.Sync
{
    public class PurchaseOrdersController : BaseBigIModifyTimeController<PurchaseOrder, PurchaseOrderDto>
    {
        public PurchaseOrdersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        /// <summary>
        /// Replaces the base listing so the results can be filtered by order state and projected by
        /// hand into nested DTOs.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<PurchaseOrderDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            // Any exception from building or running the query becomes a 400 response carrying
            // only the exception message.
            try
            {
                // The query filters on store and on rows modified strictly after lastUpdateTime.
                // Ordering by ModifyTime and then PurchaseOrderGuid gives rows with equal times a
                // fixed order, so Skip/Take pages don't overlap or drop rows. For example,
                // skip=100 and top=50 return rows 101 to 150 in that order. Child products and
                // styles are also sorted by their guids. The back-references BuyerPlanProducts,
                // BuyerPlanStores, PurchaseOrders, EntranceGoodsOrderDetails and Movements are
                // left null, so they are not loaded.
                return Ok(await _context.Set<PurchaseOrder>().AsNoTracking()
                    .Where(x => x.StoreId == storeId && x.ModifyTime > lastUpdateTime)
                    .Where(x => x.PurchaseOrderState != null && (x.PurchaseOrderState.Code == "CRT" || x.PurchaseOrderState.Code == "SNT"))
                    .OrderBy(x => x.ModifyTime).ThenBy(x => x.PurchaseOrderGuid)
                    .Skip(skip).Take(top)
                    .Select(x => new PurchaseOrderDto
                    {
                        PurchaseOrderId = x.PurchaseOrderId,
                        CreateTime = x.CreateTime,
                        CreateUserId = x.CreateUserId,
                        SupplierId = x.SupplierId,
                        SeasonId = x.SeasonId,
                        StoreId = x.StoreId,
                        Name = x.Name,
                        PaymentTypeId = x.PaymentTypeId,
                        PaymentDate = x.PaymentDate,
                        CurrencyId = x.CurrencyId,
                        Discount1 = x.Discount1,
                        Discount2 = x.Discount2,
                        Discount3 = x.Discount3,
                        DeliveryStartDate = x.DeliveryStartDate,
                        DeliveryEndDate = x.DeliveryEndDate,
                        PurchaseOrderTypeId = x.PurchaseOrderTypeId,
                        PurchaseOrderStateId = x.PurchaseOrderStateId,
                        AcquisitionPriceListId = x.AcquisitionPriceListId,
                        ModifyTime = x.ModifyTime,
                        ModifyUserId = x.ModifyUserId,
                        SentTime = x.SentTime,
                        SentBy = x.SentBy,
                        BuyerPlanId = x.BuyerPlanId,
                        UseB2brules = x.UseB2brules,
                        CreateStoreId = x.CreateStoreId,
                        PurchaseOrderGuid = x.PurchaseOrderGuid,
                        Notes = x.Notes,
                        TransferTime = x.TransferTime,
                        ReceiveTime = x.ReceiveTime,

                        BuyerPlan = x.BuyerPlan == null ? null : new BuyerPlanDto
                        {
                            BuyerPlanId = x.BuyerPlan.BuyerPlanId,
                            CompanyId = x.BuyerPlan.CompanyId,
                            Name = x.BuyerPlan.Name,
                            SeasonId = x.BuyerPlan.SeasonId,
                            ProducerId = x.BuyerPlan.ProducerId,
                            CreateTime = x.BuyerPlan.CreateTime,
                            CreateUserId = x.BuyerPlan.CreateUserId,
                            OrderTypeId = x.BuyerPlan.OrderTypeId,
                            SupplierId = x.BuyerPlan.SupplierId,
                            DeliveryStartDate = x.BuyerPlan.DeliveryStartDate,
                            DeliveryEndDate = x.BuyerPlan.DeliveryEndDate,
                            CertifyTime = x.BuyerPlan.CertifyTime,
                            CertifyUserId = x.BuyerPlan.CertifyUserId,
                            PurchaseOrderTypeId = x.BuyerPlan.PurchaseOrderTypeId,
                            PaymentTypeId = x.BuyerPlan.PaymentTypeId,
                            PaymentDate = x.BuyerPlan.PaymentDate,
                            CurrencyId = x.BuyerPlan.CurrencyId,
                            UseSizeMultiplier = x.BuyerPlan.UseSizeMultiplier,
                            ClusterCategoryId = x.BuyerPlan.ClusterCategoryId,
                            PurchaseOrderStateId = x.BuyerPlan.PurchaseOrderStateId,
                            CarrierId = x.BuyerPlan.CarrierId,
                            DeliveryTerm = x.BuyerPlan.DeliveryTerm,
                            Designer = x.BuyerPlan.Designer,
                            BuyerPlanProducts = null,
                            BuyerPlanStores = null,
                            PurchaseOrders = null
                        },
                        PurchaseOrderProducts = x.PurchaseOrderProducts.OrderBy(p => p.PurchaseOrderProductGuid).Select(p => new PurchaseOrderProductDto
                        {
                            PurchaseOrderProductId = p.PurchaseOrderProductId,
                            PurchaseOrderId = p.PurchaseOrderId,
                            ProductId = p.ProductId,
                            GrossUnitValueVatExcluded = p.GrossUnitValueVatExcluded,
                            Discount1 = p.Discount1,
                            Discount2 = p.Discount2,
                            Discount3 = p.Discount3,
                            ProductBoxId = p.ProductBoxId,
                            StoreClusterId = p.StoreClusterId,
                            Quantity = p.Quantity,
                            DeliveryDate = p.DeliveryDate,
                            OrderId = p.OrderId,
                            NetUnitValueVatExcluded = p.NetUnitValueVatExcluded,
                            PriceListDiscount = p.PriceListDiscount,
                            PurchaseOrderGuid = p.PurchaseOrderGuid,
                            PurchaseOrderProductGuid = p.PurchaseOrderProductGuid,
                            B2bnetValueVatExcluded = p.B2bnetValueVatExcluded,
                            IsCancelled = p.IsCancelled,

                            PurchaseOrderStyles = p.PurchaseOrderStyles.OrderBy(s => s.PurchaseOrderStyleGuid).Select(s => new PurchaseOrderStyleDto
                            {
                                PurchaseOrderStyleId = s.PurchaseOrderStyleId,
                                PurchaseOrderProductId = s.PurchaseOrderProductId,
                                StyleId = s.StyleId,
                                Quantity = s.Quantity,
                                OrderDetailId = s.OrderDetailId,
                                PurchaseOrderStyleGuid = s.PurchaseOrderStyleGuid,
                                PurchaseOrderProductGuid = s.PurchaseOrderProductGuid,

                                EntranceGoodsOrderDetails = null,

                                Movements = null

                            }).ToList()
                        }).ToList()
                    })
                    .ToListAsync());
            }
            catch (Exception ex)
            {
                // The client gets the message text only, with no stack trace or inner exception.
                return BadRequest(new { message = ex.Message });
            }
        }

        /// <summary>
        /// The order, its products and its styles are each committed by their own SaveChangesAsync.
        /// If a later save fails, rows saved earlier stay in the database.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> PostPurchaseOrders([FromBody] PurchaseOrderDto purchaseOrderDto)
        {
            // The products are detached from the order DTO before the upsert, so only the order
            // row is mapped and saved here. The children are handled afterwards, in the loops
            // below.
            var purchaseOrderProducts = purchaseOrderDto.PurchaseOrderProducts;
            purchaseOrderDto.PurchaseOrderProducts = null;
            // The order is matched by PurchaseOrderGuid, not by its numeric id.
            var p = await _context.UpsertEntityAsync<PurchaseOrder, PurchaseOrderDto>(_mapper, purchaseOrderDto, dto => dto.PurchaseOrderGuid);
            // Ejecutar IDENTITY_INSERT para cada tabla que inserta
            await _context.Database.OpenConnectionAsync();
            try
            {
                // IDENTITY_INSERT applies per session, so the connection is opened explicitly
                // first. That keeps this SET and the SaveChanges insert on the same connection; if
                // EF opened and closed a connection per command, the insert would run without the
                // setting.
                await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrders ON");
                await _context.SaveChangesAsync();
            }
            finally
            {
                // SQL Server allows IDENTITY_INSERT on only one table per session. It must be
                // switched off here, even when the save fails, before the products table can be
                // switched on.
                await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrders OFF");
                await _context.Database.CloseConnectionAsync();
                // Clearing the tracker stops the next SaveChanges from saving this order again. It
                // also stops the order from clashing with entities tracked by the next upsert.
                _context.ChangeTracker.Clear(); // Limpiar el estado del contexto
            }

            // If the request has no products, only the order is saved.
            if (purchaseOrderProducts!=null)
            { 
                foreach (var purchaseOrderProductDto in purchaseOrderProducts)
                {
                    // The same detaching pattern is used again here: the styles are held aside so
                    // the product is saved alone.
                    var purchaseOrderStyles = purchaseOrderProductDto.PurchaseOrderStyles;
                    purchaseOrderProductDto.PurchaseOrderStyles = null;
                    // Products are matched by PurchaseOrderProductGuid. Each product is saved only
                    // after the order is committed, so the parent row already exists.
                    var pop = await _context.UpsertEntityAsync<PurchaseOrderProduct, PurchaseOrderProductDto>(_mapper, purchaseOrderProductDto, dto => dto.PurchaseOrderProductGuid);
                    // Ejecutar IDENTITY_INSERT para cada tabla que inserta
                    await _context.Database.OpenConnectionAsync();
                    try
                    {
                        // The product table gets the same per-session IDENTITY_INSERT sequence as
                        // the order table: open, set ON, save, then set OFF, close and clear in
                        // finally.
                        await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrderProducts ON");
                        await _context.SaveChangesAsync();
                    }
                    finally
                    {
                        await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrderProducts OFF");
                        await _context.Database.CloseConnectionAsync();
                        _context.ChangeTracker.Clear(); // Limpiar el estado del contexto
                    }

                    // Styles are saved after their product is committed and the tracker is
                    // cleared.
                    if (purchaseOrderStyles!=null)
                    {
                        foreach (var purchaseOrderStyleDto in purchaseOrderStyles)
                        {
                            // Styles are matched by PurchaseOrderStyleGuid. Each style gets its
                            // own connection, IDENTITY_INSERT sequence and save.
                            var pos = await _context.UpsertEntityAsync<PurchaseOrderStyle, PurchaseOrderStyleDto>(_mapper, purchaseOrderStyleDto, dto => dto.PurchaseOrderStyleGuid);
                            // Ejecutar IDENTITY_INSERT para cada tabla que inserta
                            await _context.Database.OpenConnectionAsync();
                            try
                            {
                                await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrderStyles ON");
                                await _context.SaveChangesAsync();
                            }
                            finally
                            {
                                await _context.Database.ExecuteSqlRawAsync($"SET IDENTITY_INSERT dbo.PurchaseOrderStyles OFF");
                                await _context.Database.CloseConnectionAsync();
                                _context.ChangeTracker.Clear(); // Limpiar el estado del contexto
                            }

                        }
                    }
                }
            }

            // The response has no body, even when rows were updated rather than inserted.
            return Ok();
        }
    }
}
