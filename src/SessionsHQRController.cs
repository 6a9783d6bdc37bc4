/*
 * Takes one session over POST and upserts it by SessionId. It stamps TransferTime with local
 * server time, then saves while SQL Server's IDENTITY_INSERT is on for dbo.Sessions, so the
 * client's own SessionId can go into the identity column. The connection is opened by hand so that
 * the SET statements and the save share one database session, the scope in which IDENTITY_INSERT
 * applies.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;
using WebApi.Helper;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class SessionsHQRController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public SessionsHQRController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        // POST: api/SessionsHQR
        [HttpPost]
        public async Task<IActionResult> PostSessions([FromBody] SessionDto sessionDto)
        {
            var session = await _context.UpsertEntityAsync<Session, SessionDto>(_mapper, sessionDto, p => p.SessionId);
            // Set before SaveChangesAsync so the stamp is written in the same save as the upserted
            // fields.
            session.TransferTime = DateTime.Now;
            await _context.Database.OpenConnectionAsync();

            try
            {
                await _context.Database.ExecuteSqlRawAsync("SET IDENTITY_INSERT dbo.Sessions ON");
                await _context.SaveChangesAsync();
            }
            finally
            {
                // Runs even when the save throws, so the setting is switched off before the
                // connection is closed.
                await _context.Database.ExecuteSqlRawAsync("SET IDENTITY_INSERT dbo.Sessions OFF");
                await _context.Database.CloseConnectionAsync();
                // Detaches everything, including the upserted session, so no tracked entity
                // outlives this request's save attempt.
                _context.ChangeTracker.Clear();
            }

            return Ok();
        }
    }
}
