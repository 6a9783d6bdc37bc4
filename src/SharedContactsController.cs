/*
 * Accepts a shared contact over PUT and always inserts it as a new row mapped from the DTO, never
 * looking for an existing one. It answers 200 on success, or 400 carrying the exception message
 * when mapping or saving fails.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class SharedContactsController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;
        public SharedContactsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPut]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public virtual async Task<ActionResult> InsertAsync([FromBody] SharedContactDto sharedContactDto)
        {
            try
            {
                var entity = new SharedContact();
                entity = new SharedContact();
                // Maps onto the instance already created, so the entity added to the set is the
                // one that carries the DTO's values.
                _mapper.Map<SharedContactDto, SharedContact>(sharedContactDto, entity);
                _context.Set<SharedContact>().Add(entity);

                await _context.SaveChangesAsync();
                return Ok();
            }
            catch (Exception e)
            {
                // Any exception, including a database error raised by SaveChangesAsync, is turned
                // into a 400 whose body holds only the exception message.
                return BadRequest(new { message = e.Message });
            }
        }
    }
}
