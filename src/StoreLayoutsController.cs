using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    /// <summary>
    /// Serves pages of store layouts to a store over GET, selected by how recently the linked
    /// Layout changed.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class StoreLayoutsController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected IMapper _mapper;

        public StoreLayoutsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }
        /// <summary>
        /// The cashRegister parameter takes no part in the query. With skip 100 and top 50, the
        /// matching rows 101 to 150 are returned, in the order set below.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public virtual async Task<ActionResult<List<StoreLayoutDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            // Ordering by StoreLayoutId after LastUpdateTime keeps pages stable when several
            // layouts share a timestamp. Skip and Take run in the database before ProjectTo, so
            // only the rows of that page are mapped.
            try
            {
                // The filter uses the Layout's LastUpdateTime, not the StoreLayout row's. A store
                // layout is returned whenever its layout changed after lastUpdateTime. Only the
                // store's own rows are returned, one page in the layouts' change order.
                var layouts = await (from sL in _context.StoreLayouts
                                     join l in _context.Layouts
                                     on sL.LayoutId equals l.LayoutId
                                     where l.LastUpdateTime > lastUpdateTime && sL.StoreId == storeId
                                     orderby l.LastUpdateTime, sL.StoreLayoutId
                                     select new { StoreLayout = sL, Layout = l })
                                     .Skip(skip).Take(top)
                                     .Select(x => x.StoreLayout)
                                     .ProjectTo<StoreLayoutDto>(_mapper.ConfigurationProvider)
                                     .ToListAsync();

                // An empty page, including one requested past the last row, yields 404 rather than
                // an empty list.
                if (layouts.Count == 0)
                {
                    return NotFound();
                }
                return Ok(layouts);
            }
            catch (Exception ex)
            {
                // A query or mapping exception becomes a 400 holding only the exception message.
                return BadRequest(new { message = ex.Message });
            }
        }
    }
}
