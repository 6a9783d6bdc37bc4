/*
 * Serves delivery documents for store synchronisation and receives complete delivery documents
 * back. GetListAsync pages the documents that a store sends or receives and that changed after a
 * given time. PostDeliveryDocument walks the posted tree: the document, its entrance goods, its
 * detail lines, each line's serials and its movements from two collections, and each movement's
 * serials. Each node goes through UpsertEntityAsync and some nodes get receive times. It then
 * updates the IPOS integration timestamp row and calls SaveChangesAsync once at the end.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Dtos;
using WebApi.Helper;

namespace WebApi.Controllers.Sync;



[Authorize]
[Route("api/[controller]")]
[ApiController]
public class DeliveryDocumentsController : ControllerBase
{
    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    public DeliveryDocumentsController(AppDbContext context, IMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<ActionResult<List<DeliveryDocumentDto>>> GetListAsync(
        int storeId, 
        int cashRegister,
        int skip, 
        int top,
        DateTime lastUpdateTime)
    {
        try
        {
            // A document matches when the store is either its origin or its destination, and only
            // rows updated strictly after lastUpdateTime are returned.
            var queryDb = _context.DeliveryDocuments.Where(x=>x.DestinationStoreId == storeId || x.StoreId == storeId).Where(x=>x.LastUpdateTime> lastUpdateTime);
            // Sorting by update time, with the document id breaking ties, keeps paging stable when
            // several documents share a timestamp.
            var q = await queryDb.OrderBy(x => x.LastUpdateTime).ThenBy(x => x.DeliveryDocumentId)
                .Skip(skip)
                .Take(top)
                .ProjectTo<DeliveryDocumentDto>(_mapper.ConfigurationProvider)
                .ToListAsync();

            // A store with no newer documents, or a skip past the end, gets 404 rather than an
            // empty list.
            if (q.Count == 0)
            {
                return NotFound();
            }

            return Ok(q);
        }
        catch (Exception e)
        {
            return BadRequest(new { message = e.Message });
        }
        


    }

    /// <summary>
    /// This action has no try/catch. An exception from an upsert or from the save reaches the
    /// framework instead of becoming a 400 as GetListAsync does.
    /// </summary>
    [HttpPost]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public virtual async Task<IActionResult> PostDeliveryDocument([FromBody]DeliveryDocumentDto deliveryDocumentDto)
    {
        // Save or update DeliveryDocument
        var entity = await _context.UpsertEntityAsync<DeliveryDocument, DeliveryDocumentDto>(_mapper, deliveryDocumentDto, dto => dto.DeliveryDocumentId);
        
        

        // Save or update associated EntranceGoods
        foreach (var egDto in deliveryDocumentDto.EntranceGoods)
        {
            // Each entrance good gets its receive time from the local clock. DateTime.Now is read
            // separately at each stamp, so stamps may differ slightly.
            var eg = await _context.UpsertEntityAsync<EntranceGood, EntranceGoodDto>(_mapper, egDto, dto => dto.EntranceGoodsId);
            eg.ReceiveTime = DateTime.Now;
        }
        

        // Save or update associated DeliveryDocumentDetails and related entities
        foreach (var detailDto in deliveryDocumentDto.DeliveryDocumentDetails)
        {
            var detail = await _context.UpsertEntityAsync<DeliveryDocumentDetail, DeliveryDocumentDetailDto>(_mapper, detailDto, dto => dto.DeliveryDocumentDetailsId);
            // Save or update DeliveryDocumentSns if they exist
            foreach (var snDto in detailDto.DeliveryDocumentSns)
            {
                var sn = await _context.UpsertEntityAsync<DeliveryDocumentSn, DeliveryDocumentSnDto>(_mapper, snDto, dto => dto.DeliveryDocumentSnid);
            }
            
            // Save or update Movements under MovementDeliveryDocumentDetails if they exist
            foreach (var deliveryMovementDto in detailDto.MovementDeliveryDocumentDetails)
            {
                var movementEntity = await _context.UpsertEntityAsync<Movement, MovementDto>(_mapper, deliveryMovementDto, dto => dto.MovementId);
                movementEntity.ReceivedTime = DateTime.Now;
                // Save or update MovementSn if it exists
                if (deliveryMovementDto.MovementSns != null)
                {
                    foreach (var msnDto in deliveryMovementDto.MovementSns)
                    {
                        var msn = await _context.UpsertEntityAsync<MovementSn, MovementSnDto>(_mapper, msnDto, dto => dto.MovementSnid);
                        // Sets the serial's MovementId to the id of the movement just upserted, so
                        // the serial points at its parent movement.
                        msn.MovementId = movementEntity.MovementId;
                    }
                }
            }
            
            // Save or update Movements under MovementEntranceGoodsDeliveryDetails if they exist
            foreach (var deliveryMovementDto in detailDto.MovementEntranceGoodsDeliveryDetails)
            {
                // This loop repeats the one above for movements listed under
                // MovementEntranceGoodsDeliveryDetails. Both loops upsert Movement entities and
                // give their serials the parent movement's id.
                var movementEntity = await _context.UpsertEntityAsync<Movement, MovementDto>(_mapper, deliveryMovementDto, dto => dto.MovementId);
                movementEntity.ReceivedTime = DateTime.Now;
                // Save or update MovementSn if it exists
                if (deliveryMovementDto.MovementSns != null)
                {
                    foreach (var msnDto in deliveryMovementDto.MovementSns)
                    {
                        var msn = await _context.UpsertEntityAsync<MovementSn, MovementSnDto>(_mapper, msnDto, dto => dto.MovementSnid);
                        msn.MovementId = movementEntity.MovementId;
                    }
                }
            }
            
        }

        // The document's own receive time is set only after all of its children have been
        // processed.
        entity.ReceiveTime = DateTime.Now;

        // Partner "IPOS" and entity "DeliveryDocument" together pick out the single tracking row
        // that is read and updated for this post.
        var timestamp = _context.IntegrationTimestamps
            .FirstOrDefault(x=>x.Partner == "IPOS" && x.EntityName == "DeliveryDocument");
        if (timestamp == null)
        {
            // The first post creates the row with LastExecutionNumber 1.
            timestamp = new IntegrationTimestamp()
            {
                Partner = "IPOS",
                EntityName = "DeliveryDocument",
                Timestamp = DateTime.Now,
                LastExecutionNumber = 1,
                LastExecutionTime = DateTime.Now
            }; 
            _context.Set<IntegrationTimestamp>().Add(timestamp);
        }
        else
        {
            timestamp.Timestamp = DateTime.Now;
            // Each later post adds one, so the counter goes from 1 to 2 on the second post.
            timestamp.LastExecutionNumber++;
            timestamp.LastExecutionTime = DateTime.Now;
        }
        // The one SaveChangesAsync call comes after every upsert and after the timestamp change.
        await _context.SaveChangesAsync();
        return Ok("DeliveryDocument inserted successfully.");
    }
}
