/*
 * Receives a receipt together with its payments, discounts, movements and movement discounts, and
 * upserts each row matched by its numeric id. Everything is stamped with the server's local
 * receipt time and committed in one SaveChangesAsync at the end.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebApi.Helper;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class ReceiptsController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public ReceiptsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPost]
        public async Task<IActionResult> PostReceipts([FromBody] ReceiptDto receiptDto)
        {
            // The receipt upsert returns the entity, which is kept so its ReceivedTime can be set
            // just before the save.
            var entity =await _context.UpsertEntityAsync<Receipt, ReceiptDto>(_mapper, receiptDto, dto => dto.ReceiptId);
            // ReceiptPayments, ReceiptDiscounts and Movements are iterated without a null check.
            // Only MovementDiscounts is guarded.
            foreach (var receiptPaymentDto in receiptDto.ReceiptPayments)
            {
                var ent = await _context.UpsertEntityAsync<ReceiptPayment, ReceiptPaymentDto>(_mapper, receiptPaymentDto, dto => dto.ReceiptPaymentId);
            }

            foreach (var receiptDiscountDto in receiptDto.ReceiptDiscounts)
            {
                var ent = await _context.UpsertEntityAsync<ReceiptDiscount, ReceiptDiscountDto>(_mapper, receiptDiscountDto, dto => dto.ReceiptDiscountId);
            }

            foreach (var movementDto in receiptDto.Movements)
            {
                var ent = await _context.UpsertEntityAsync<Movement, MovementDto>(_mapper, movementDto, dto => dto.MovementId);
                // Each movement is stamped with DateTime.Now, which is server local time, not UTC.
                ent.ReceivedTime = DateTime.Now;
               
                if (movementDto.MovementDiscounts != null)                
                    foreach (var movementDiscount in movementDto.MovementDiscounts)
                    {                        
                        // The parent's MovementId is copied onto each discount so that it points
                        // to the movement being upserted.
                        movementDiscount.MovementId = movementDto.MovementId;
                        await _context.UpsertEntityAsync<MovementDiscount, MovementDiscountDto>(_mapper, movementDiscount, dto => dto.MovementDiscountId);

                    }
            }
            entity.ReceivedTime = DateTime.Now;
            // This single SaveChangesAsync commits the receipt and all its child rows together.
            await _context.SaveChangesAsync();

            return Ok();
        }
    }
}
