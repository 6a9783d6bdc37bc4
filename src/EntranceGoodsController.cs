/*
 * Serves incoming-goods records to sync clients and accepts changes back from them, reading and
 * writing through AppDbContext and mapping with AutoMapper. GetListAsync returns one page of
 * records for a delivery document. GetAggregatesAsync finds a page of records changed since a
 * timestamp for one store, then loads every related table in batched queries, maps each table once
 * and splits the results per record into aggregate DTOs. The POST actions pass DTOs to
 * UpsertEntityAsync and then call SaveChangesAsync once, so all upserts of a request are written
 * in one save.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Entities.Entities;
using WebApi.Helper;
using Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WebApi.Controllers.Sync
{
    /// <summary>
    /// 進貨資料主檔 API 控制器
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class EntranceGoodsController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;
        /// <summary>
        /// ASP.NET Core activates controllers through dependency injection, which supplies the
        /// context and the mapper for each request.
        /// </summary>
        public EntranceGoodsController(AppDbContext context, IMapper mapper)
        {
            this._context = context;
            this._mapper = mapper;
        }

        /// <summary>
        /// Pages are ordered by EntranceGoodsId, so skip=20, top=10 returns the 21st to 30th rows
        /// of the document.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public virtual async Task<ActionResult<List<EntranceGoodDto>>> GetListAsync(int storeId, int cashRegister, int skip, int top, Guid deliveryDocumentId)
        {
            try
            {

                // ProjectTo builds the DTO shape into the SQL select. The OrderBy before Skip/Take
                // keeps page contents stable from one call to the next.
                var query = _context.EntranceGoods.Where(x => x.DeliveryDocumentId == deliveryDocumentId)
                    .OrderBy(x => x.EntranceGoodsId)
                    .Skip(skip)
                    .Take(top)
                    .ProjectTo<EntranceGoodDto>(_mapper.ConfigurationProvider);

                var list = await query.ToListAsync();


                // An empty page, including a skip past the last row, yields 404 rather than an
                // empty list.
                if (list.Count == 0)
                    return NotFound();
                return Ok(list);
            }
            catch (Exception e)
            {
                // Any exception, database errors included, becomes a 400 carrying only the
                // exception message.
                return BadRequest(new { message = e.Message });
            }
        }

        /// <summary>
        /// Incremental sync: a record is returned when its own store, its document's store or its
        /// document's destination store equals storeId, and any timestamp in its graph is later
        /// than lastUpdateTime.
        /// </summary>
        [HttpGet("Aggregates")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public async Task<ActionResult<List<EntranceGoodsAggregateDto>>> GetAggregatesAsync(int storeId, int cashRegister, int skip, int top, DateTime lastUpdateTime)
        {
            try
            {
                // The first filter drops records without a delivery document, which lets later
                // code read DeliveryDocumentId!.Value. A null timestamp compares false in SQL, so
                // it never matches. Ordering falls back to CreateTime when the document has no
                // LastUpdateTime, and EntranceGoodsId breaks ties so equal times still page
                // consistently.
                var entranceGoods = await _context.EntranceGoods.AsNoTracking()
                    .Where(x => x.DeliveryDocumentId.HasValue && x.DeliveryDocument != null)
                    .Where(x => x.StoreId == storeId || x.DeliveryDocument.StoreId == storeId || x.DeliveryDocument.DestinationStoreId == storeId)
                    .Where(x => x.DeliveryDocument.LastUpdateTime > lastUpdateTime
                    || x.DeliveryDocument.DeleteTime > lastUpdateTime
                    || x.CreateTime > lastUpdateTime
                    || x.CertifyTime > lastUpdateTime
                    || x.TransferTime > lastUpdateTime
                    || x.DeleteTime > lastUpdateTime

                    || x.EntranceGoodsOrderDetails.Any(orderDetail => orderDetail.AcquisitionPriceProcessTime > lastUpdateTime || orderDetail.Movements.Any(movement => movement.SystemTime > lastUpdateTime || movement.ModifyTime > lastUpdateTime))

                    || x.DeliveryDocument.DeliveryDocumentDetails.Any(detail =>
                        detail.MovementDeliveryDocumentDetails.Any(movement => movement.SystemTime > lastUpdateTime || movement.ModifyTime > lastUpdateTime)
                        || detail.MovementEntranceGoodsDeliveryDetails.Any(movement => movement.SystemTime > lastUpdateTime || movement.ModifyTime > lastUpdateTime)))
                    .OrderBy(x => x.DeliveryDocument.LastUpdateTime ?? x.CreateTime)
                    .ThenBy(x => x.EntranceGoodsId)
                    .Skip(skip)
                    .Take(top)
                    .ToListAsync();

                // 404 tells the client that this page holds no changed records.
                if (entranceGoods.Count == 0)
                    return NotFound();

                var entranceGoodsIds = entranceGoods.Select(x => x.EntranceGoodsId).ToList();
                // Distinct is needed because several records can share one delivery document.
                var deliveryDocumentIds = entranceGoods.Select(x => x.DeliveryDocumentId!.Value).Distinct().ToList();

                // Each related table is fetched in a single query whose Contains becomes an SQL IN
                // list. This avoids one round trip per record.
                var deliveryDocuments = await _context.DeliveryDocuments.AsNoTracking().Where(x => deliveryDocumentIds.Contains(x.DeliveryDocumentId)).ToListAsync();
                var deliveryDocumentDetails = await _context.DeliveryDocumentDetails.AsNoTracking().Where(x => deliveryDocumentIds.Contains(x.DeliveryDocumentId)).ToListAsync();
                var entranceGoodsOrderDetails = await _context.EntranceGoodsOrderDetails.AsNoTracking().Where(x => entranceGoodsIds.Contains(x.EntranceGoodsId)).ToListAsync();

                var deliveryDocumentDetailIds = deliveryDocumentDetails.Select(x => x.DeliveryDocumentDetailsId).ToList();
                var entranceGoodsOrderDetailIds = entranceGoodsOrderDetails.Select(x => x.EntranceGoodsOrderDetailId).ToList();

                // The second level is keyed by the detail ids and order-detail ids collected
                // above.
                var deliveryDocumentSns = await _context.DeliveryDocumentSns.AsNoTracking().Where(x => x.DeliveryDocumentDetailsId.HasValue && deliveryDocumentDetailIds.Contains(x.DeliveryDocumentDetailsId.Value)).ToListAsync();
                var entranceGoodsOrderSns = await _context.EntranceGoodsOrderSns.AsNoTracking().Where(x => x.EntranceGoodsOrderDetailId.HasValue && entranceGoodsOrderDetailIds.Contains(x.EntranceGoodsOrderDetailId.Value)).ToListAsync();
                // Distributions are loaded when they point either at a loaded record or directly
                // at a loaded document.
                var entranceGoodsDistributions = await _context.EntranceGoodsDistributions.AsNoTracking().Where(x => (x.EntranceGoodsId.HasValue && entranceGoodsIds.Contains(x.EntranceGoodsId.Value)) || (x.DeliveryDocumentId.HasValue && deliveryDocumentIds.Contains(x.DeliveryDocumentId.Value))).ToListAsync();

                // The same detail id list is tested against both DeliveryDocumentDetailsId and
                // EntranceGoodsDeliveryDetailId, because a movement can reference a delivery
                // detail through either column.
                var movements = await _context.Movements.AsNoTracking()
                    .Where(x => (x.DeliveryDocumentDetailsId.HasValue && deliveryDocumentDetailIds.Contains(x.DeliveryDocumentDetailsId.Value))
                    || (x.EntranceGoodsDeliveryDetailId.HasValue && deliveryDocumentDetailIds.Contains(x.EntranceGoodsDeliveryDetailId.Value))
                    || (x.EntranceGoodsOrderDetailId.HasValue && entranceGoodsOrderDetailIds.Contains(x.EntranceGoodsOrderDetailId.Value)))
                    .ToListAsync();

                // The third level hangs off the loaded movements only.
                var movementIds = movements.Select(x => x.MovementId).ToList();
                var movementSns = await _context.MovementSns.AsNoTracking().Where(x => movementIds.Contains(x.MovementId)).ToListAsync();
                var movementDiscounts = await _context.MovementDiscounts.AsNoTracking().Where(x => movementIds.Contains(x.MovementId)).ToListAsync();

                #region AutoMapper
                // Each table is mapped once and keyed by id for constant-time lookup in the loop.
                // ToDictionary throws on a repeated key, and that exception would surface as a
                // 400.
                var entranceGoodDtos = _mapper.Map<List<EntranceGoodDto>>(entranceGoods).ToDictionary(x => x.EntranceGoodsId);
                var deliveryDocumentDtos = _mapper.Map<List<DeliveryDocumentDto>>(deliveryDocuments).ToDictionary(x => x.DeliveryDocumentId);
                var deliveryDocumentDetailDtos = _mapper.Map<List<DeliveryDocumentDetailDto>>(deliveryDocumentDetails).ToDictionary(x => x.DeliveryDocumentDetailsId);
                // The serial, distribution and discount lists stay as plain lists because they are
                // filtered by foreign key per record.
                var deliveryDocumentSnDtos = _mapper.Map<List<DeliveryDocumentSnDto>>(deliveryDocumentSns);
                var entranceGoodsDistributionDtos = _mapper.Map<List<EntranceGoodsDistributionDto>>(entranceGoodsDistributions);
                var entranceGoodsOrderDetailDtos = _mapper.Map<List<EntranceGoodsOrderDetailDto>>(entranceGoodsOrderDetails).ToDictionary(x => x.EntranceGoodsOrderDetailId);
                var entranceGoodsOrderSnDtos = _mapper.Map<List<EntranceGoodsOrderSnDto>>(entranceGoodsOrderSns);
                var movementDtos = _mapper.Map<List<MovementDto>>(movements).ToDictionary(x => x.MovementId);
                var movementSnDtos = _mapper.Map<List<MovementSnDto>>(movementSns);
                var movementDiscountDtos = _mapper.Map<List<MovementDiscountDto>>(movementDiscounts);
                #endregion

                var result = new List<EntranceGoodsAggregateDto>(entranceGoods.Count);

                foreach (var entranceGood in entranceGoods)
                {
                    // This cannot be null because the query required DeliveryDocumentId.HasValue.
                    var deliveryDocumentId = entranceGood.DeliveryDocumentId!.Value;

                    // Entity rows are filtered by document and then replaced with their mapped
                    // DTOs. Records that share a document therefore reference the very same detail
                    // DTO instances.
                    var curDeliveryDocumentDetailDtos = deliveryDocumentDetails
                        .Where(x => x.DeliveryDocumentId == deliveryDocumentId)
                        .Select(x => deliveryDocumentDetailDtos[x.DeliveryDocumentDetailsId])
                        .ToList();

                    // HashSets keep the repeated Contains checks below constant-time.
                    var currentDetailIds = curDeliveryDocumentDetailDtos
                        .Select(x => x.DeliveryDocumentDetailsId)
                        .ToHashSet(); // Contains 需要 HashSet

                    var curEntranceGoodsOrderDetailDtos = entranceGoodsOrderDetails
                        .Where(x => x.EntranceGoodsId == entranceGood.EntranceGoodsId)
                        .Select(x => entranceGoodsOrderDetailDtos[x.EntranceGoodsOrderDetailId])
                        .ToList();

                    var currentOrderDetailIds = curEntranceGoodsOrderDetailDtos
                        .Select(x => x.EntranceGoodsOrderDetailId)
                        .ToHashSet();

                    // A movement is selected through this record's detail ids or its order-detail
                    // ids. A movement tied to a shared delivery detail therefore appears in every
                    // aggregate for that document.
                    var curMovementDtos = movements
                        .Where(x =>
                            (x.DeliveryDocumentDetailsId.HasValue && currentDetailIds.Contains(x.DeliveryDocumentDetailsId.Value))
                            || (x.EntranceGoodsDeliveryDetailId.HasValue && currentDetailIds.Contains(x.EntranceGoodsDeliveryDetailId.Value))
                            || (x.EntranceGoodsOrderDetailId.HasValue && currentOrderDetailIds.Contains(x.EntranceGoodsOrderDetailId.Value)))
                        .Select(x => movementDtos[x.MovementId])
                        .ToList();

                    var currentMovementIds = curMovementDtos
                        .Select(x => x.MovementId)
                        .ToHashSet();

                    var dto = new EntranceGoodsAggregateDto
                    {
                        EntranceGood = entranceGoodDtos[entranceGood.EntranceGoodsId],
                        DeliveryDocument = deliveryDocumentDtos[deliveryDocumentId],
                        DeliveryDocumentDetails = curDeliveryDocumentDetailDtos,
                        DeliveryDocumentSns = deliveryDocumentSnDtos.Where(x => x.DeliveryDocumentDetailsId != null && currentDetailIds.Contains(x.DeliveryDocumentDetailsId.Value)).ToList(),
                        EntranceGoodsDistributions = entranceGoodsDistributionDtos.Where(x => x.EntranceGoodsId == entranceGood.EntranceGoodsId || (x.EntranceGoodsId == null && x.DeliveryDocumentId == deliveryDocumentId)).ToList(),
                        EntranceGoodsOrderDetails = curEntranceGoodsOrderDetailDtos,
                        EntranceGoodsOrderSns = entranceGoodsOrderSnDtos.Where(x => x.EntranceGoodsOrderDetailId != null && currentOrderDetailIds.Contains(x.EntranceGoodsOrderDetailId.Value)).ToList(),
                        Movements = curMovementDtos,
                        MovementSns = movementSnDtos.Where(x => currentMovementIds.Contains(x.MovementId)).ToList(),
                        MovementDiscounts = movementDiscountDtos.Where(x => currentMovementIds.Contains(x.MovementId)).ToList(),
                    };

                    result.Add(dto);
                }

                return Ok(result);
            }
            catch (Exception e)
            {
                // This mirrors the list endpoint: failures return 400 with the message.
                return BadRequest(new { message = e.Message });
            }
        }

        /// <summary>
        /// The action walks the nested graph: the record first, then each delivery detail of its
        /// DeliveryDocument, then each movement under a detail's
        /// MovementEntranceGoodsDeliveryDetails. There is no try/catch here, so exceptions
        /// propagate to the framework pipeline.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> PostEntranceGood([FromBody] EntranceGoodDto entranceGoodDto)
        {
            var entranceGood = await _context.UpsertEntityAsync<EntranceGood, EntranceGoodDto>(_mapper, entranceGoodDto, x => x.EntranceGoodsId);

            if (entranceGoodDto.DeliveryDocument != null)
            {
                foreach (var detailDto in entranceGoodDto.DeliveryDocument.DeliveryDocumentDetails)
                {
                    var detail = await _context.UpsertEntityAsync<DeliveryDocumentDetail, DeliveryDocumentDetailDto>(_mapper, detailDto, x => x.DeliveryDocumentDetailsId);

                    foreach (var movementDto in detailDto.MovementEntranceGoodsDeliveryDetails)
                    {
                        var movement = await _context.UpsertEntityAsync<Movement, MovementDto>(_mapper, movementDto, x => x.MovementId);
                        // DateTime.Now is server local time. It is assigned after the upsert, so
                        // it replaces whatever the DTO carried; it is written by the later save
                        // only if the returned entity is tracked by _context.
                        movement.ReceivedTime = DateTime.Now;
                    }
                }
            }
            // A single SaveChangesAsync commits every upsert of this request together. EF Core
            // relational providers wrap the save in a transaction by default.
            await _context.SaveChangesAsync();
            return Ok();
        }

        [HttpPost("Orders")]
        public async Task<IActionResult> PostEntranceGoodOrder([FromBody] EntranceGoodDto entranceGoodDto)
        {
            // Only the top-level record is upserted; nested documents, details and movements in
            // the DTO are not processed by this action.
            var entranceGood = await _context.UpsertEntityAsync<EntranceGood, EntranceGoodDto>(_mapper, entranceGoodDto, x => x.EntranceGoodsId);
            await _context.SaveChangesAsync();
            return Ok();
        }
    }
}
