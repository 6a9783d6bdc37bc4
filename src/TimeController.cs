/*
 * Replaces the inherited list endpoint for Time records with one that returns every row ordered by
 * PkDate, or one page of them. The page size and offset come from the raw "top" and "skip" query
 * values through two helpers that turn bad input into harmless defaults. Unlike StylesController,
 * an empty result is a 200 with an empty list. Any exception becomes a 400 carrying its message.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync
{
    public class TimeController : BaseController<Time, TimeDto>
    {
        public TimeController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]

        public override async Task<ActionResult<List<TimeDto>>> GetListAsync(int storeId, int cashRegister)
        {
            try
            {
                // Both values are read from the query string directly rather than bound as
                // parameters.
                int? top = GetPositiveQueryInt("top");
                int skip = GetNonNegativeQueryInt("skip");

                IQueryable<TimeDto> queryable = _context.Times
                    .OrderBy(x => x.PkDate)
                    .ProjectTo<TimeDto>(_mapper.ConfigurationProvider);

                // Paging only happens when a positive top is given. Without it, skip is ignored
                // and the whole table is returned, so ?skip=20 alone still returns every row.
                if (top.HasValue)
                    queryable = queryable.Skip(skip).Take(top.Value);

                List<TimeDto> items = await queryable.ToListAsync();

                return Ok(items);
            }
            catch (Exception ex)
            {
                return BadRequest(new { ExceptionMessage = ex.Message });
            }
        }

        /// <summary>
        /// Returns null for a missing, non-numeric or non-positive value. For example, "abc", "0"
        /// and "-3" all give null, and "25" gives 25.
        /// </summary>
        private int? GetPositiveQueryInt(string name)
        {
            if (!Request.Query.TryGetValue(name, out var values))
                return null;

            if (!int.TryParse(values.ToString(), out int value))
                return null;

            // Zero is treated like a missing value, which means "no paging" and not "return
            // nothing".
            return value > 0 ? value : null;
        }

        private int GetNonNegativeQueryInt(string name)
        {
            if (!Request.Query.TryGetValue(name, out var values))
                return 0;

            if (!int.TryParse(values.ToString(), out int value))
                return 0;

            // Negative numbers are clamped to 0. For example, skip=-5 behaves like skip=0.
            return value > 0 ? value : 0;
        }
    }
}
