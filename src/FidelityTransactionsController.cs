/*
 * Receives one fidelity transaction by POST and stores it through the UpsertEntityAsync helper,
 * keyed on TransactionId. The entity it returns is stamped with the server's local time in
 * TransferTime, one SaveChangesAsync then persists it, and the caller gets an empty 200.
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
    public class FidelityTransactionsController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public FidelityTransactionsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPost]
        public async Task<IActionResult> PostFidelityTransaction([FromBody] FidelityTransactionDto fidelityTransactionDto)
        {
            // Usar UpsertEntityAsync para manejar entidades nuevas y existentes
            var entity = await _context.UpsertEntityAsync<FidelityTransaction, FidelityTransactionDto>(_mapper, fidelityTransactionDto, dto => dto.TransactionId);

            // Actualizar campos específicos de la entidad
            entity.TransferTime = DateTime.Now;


            // Runs after the stamp so the upserted values and TransferTime are written in the same
            // save.
            await _context.SaveChangesAsync();



            return Ok();
        }

    }
}
