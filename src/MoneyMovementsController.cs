/*
 * Receives one money movement by POST and upserts it keyed on MoneyMovementId. It stamps
 * ReceiveTime with the current UTC time, saves once, and answers 200 with a confirmation message.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;
using WebApi.Helper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class MoneyMovementsController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;

        public MoneyMovementsController(AppDbContext context,
            IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPost]
        public async Task<IActionResult> PostMoneyMovement([FromBody] MoneyMovementDto moneyMovement)
        {
            var entity = await _context.UpsertEntityAsync<MoneyMovement, MoneyMovementDto>(_mapper, moneyMovement, dto => dto.MoneyMovementId);

            // The stamp is UTC here, unlike the local-time stamps set by the invoice and fidelity
            // transaction controllers.
            entity.ReceiveTime = DateTime.UtcNow; // Se guarda en la base de datos como UTC

            // Persists the upserted values and ReceiveTime in a single save.
            await _context.SaveChangesAsync();

            return Ok(new { message = "MoneyMovements synced successfully" });
        }
    }
}
