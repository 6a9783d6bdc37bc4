/*
 * Receives transaction signatures from clients and stores them with the identifier the client
 * supplied. The DTO is merged into the context through UpsertEntityAsync. The save then runs on
 * one explicitly opened connection with SQL Server identity insert switched on for the
 * TransactionsSignatures table, and the switch is turned off again whatever the outcome.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using WebApi.Helper;

namespace WebApi.Controllers.Sync
{
    [Authorize]

    [Route("api/[controller]")]
    [ApiController]
    public class TransactionSignaturesController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public TransactionSignaturesController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPost]
        public async Task<IActionResult> PostTransactionSignature([FromBody] TransactionsSignatureDto signatureDto)
        {
            // TransactionSignatureId is passed as the key selector for the upsert. The save is
            // done below, not here.
            TransactionsSignature entity = await _context.UpsertEntityAsync<TransactionsSignature, TransactionsSignatureDto>(_mapper, signatureDto, dto => dto.TransactionSignatureId);

            // The connection is opened by hand so that the SET statement and SaveChangesAsync
            // share one session. If EF opened a new connection per command, the identity insert
            // setting would be lost before the insert ran.
            await _context.Database.OpenConnectionAsync();
            try
            {
                // With this setting on, the row keeps the client's identity value instead of one
                // generated by the database.
                await _context.Database.ExecuteSqlRawAsync("SET IDENTITY_INSERT dbo.TransactionsSignatures ON");
                await _context.SaveChangesAsync();
            }
            finally
            {
                // Runs even when the save fails, so the session is never left with identity insert
                // on. Clearing the tracker detaches the entity so a failed state is not carried
                // further in this context.
                await _context.Database.ExecuteSqlRawAsync("SET IDENTITY_INSERT dbo.TransactionsSignatures OFF");
                await _context.Database.CloseConnectionAsync();
                _context.ChangeTracker.Clear();
            }

            return Ok();
        }

    }
}
