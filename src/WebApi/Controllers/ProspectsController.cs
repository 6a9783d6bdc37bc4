/*
 * Accepts an anonymously posted prospect. It passes the DTO, the mapper and a ProspectsId key
 * selector to the context's UpsertEntityAsync helper, then commits with SaveChangesAsync.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using WebApi.Helper;

namespace WebApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [AllowAnonymous]
    public class ProspectsController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public ProspectsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpPost]
        public async Task<IActionResult> PostProspect([FromBody] ProspectDto prospectDto)
        {
            var entity = await _context.UpsertEntityAsync<Prospect, ProspectDto>(
                _mapper,
                prospectDto,
                dto => dto.ProspectsId
            );

            // Changes are committed in this one call. The entity returned by the upsert is not
            // used, and success returns an empty 200.
            await _context.SaveChangesAsync();

            return Ok();
        }
    }
}
