/*
 * Accepts vouchers and voucher movements pushed by clients. POST api/Vouchers upserts a voucher,
 * and POST api/Vouchers/VoucherMovements upserts a movement. Both merge the DTO into the context
 * through UpsertEntityAsync, save, and then clear the change tracker. Unlike the signature
 * endpoint, neither one switches on identity insert.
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
    public class VouchersController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;
        public VouchersController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }


        [HttpPost]
        public async Task<IActionResult> SyncVoucher([FromBody] VoucherDto voucherDto)
        {
            // VoucherCode is the key selector passed to the upsert.
            Voucher entity = await _context.UpsertEntityAsync<Voucher, VoucherDto>(_mapper, voucherDto, dto => dto.VoucherCode);
            try
            {
                await _context.SaveChangesAsync();
            }
            finally
            {
                // Clearing in finally detaches the voucher even when SaveChangesAsync throws. The
                // exception itself is not caught, so it still leaves the action.
                _context.ChangeTracker.Clear();
            }
            return Ok(new { Message = "Voucher synced successfully" });

        }

        [HttpPost("VoucherMovements")]

        public async Task<IActionResult> SyncVoucherMovement([FromBody] VoucherMovementDto voucherMovementDto)
        {
            // Movements are matched by MovementNumber and not by any voucher key.
            VoucherMovement entity = await _context.UpsertEntityAsync<VoucherMovement, VoucherMovementDto>(_mapper, voucherMovementDto, dto => dto.MovementNumber);

            try
            {
                await _context.SaveChangesAsync();
            }
            finally
            {
                // The tracker is cleared for the same reason as in SyncVoucher, whether or not the
                // save succeeds.
                _context.ChangeTracker.Clear();
            }
            return Ok(new { Message = "Voucher Movement synced successfully" });

        }




    }
}
