/*
 * Serves incremental style downloads for clients that sync by modification time. GetListAsync
 * joins each style to its product, keeps styles changed after the given time whose product is
 * either unassigned or assigned to the caller's store cluster and company, and returns one page of
 * them as StyleDto. A page with no rows yields 404. Any exception becomes a 400 carrying only its
 * message.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;


namespace WebApi.Controllers.Sync
{
    [Authorize]

    [Route("api/[controller]")]
    [ApiController]
    public class StylesController : ControllerBase
    {
        // GET: api/<StylesController> 
        protected readonly AppDbContext _context;
        protected IMapper _mapper;

        public StylesController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public virtual async Task<ActionResult<List<StyleDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip,
            int distributionStoreClusterId, int companyId)
        {
            try
            {
                // The comparison is strictly greater than, so a style whose ModifyTime equals
                // lastUpdateTime is not returned. A null cluster or company on the product counts
                // as a match for every caller.
                var query = from s in _context.Styles
                            join p in _context.Products
                            on s.ProductId equals p.ProductId
                            where s.ModifyTime > lastUpdateTime &&
                            (p.DistributionStoreClusterId == null || p.DistributionStoreClusterId == distributionStoreClusterId) &&
                            (p.CreateCompanyId == null || p.CreateCompanyId == companyId)
                            orderby s.StyleId
                            select s;
                // Paging is applied after ordering by StyleId, so pages stay stable. For example,
                // skip=100 and top=50 returns the 101st to 150th matching styles.
                var items = await query.Skip(skip).Take(top).ProjectTo<StyleDto>(_mapper.ConfigurationProvider).ToListAsync();

                // An empty page, including any request with top=0, is answered with 404, which a
                // client paging through results can read as the end of the data.
                if (items.Count == 0)
                    return NotFound();

                return Ok(items);
            }
            catch (Exception ex)
            {
                return BadRequest(new { ExceptionMessage = ex.Message });
            }
        }

    }
}
