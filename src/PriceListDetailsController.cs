/*
 * Serves price list lines for one price list. The GET pages through lines changed after a given
 * time, and the POST returns lines for a supplied set of product ids. Both sort on a fixed key
 * before Skip/Take so pages do not overlap, and both turn exceptions into a 400 carrying the
 * message.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using WebApi.Helper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync
{


    public class PriceListDetailsController : BaseBigIModifyTimeController<PriceListsDetail, PriceListsDetailDto>
    {
        public PriceListDetailsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpGet("{pricelistId}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public async Task<ActionResult<List<PriceListsDetailDto>>> GetListAsync(int pricelistId, DateTime lastUpdateTime, int top, int skip)
        {
            try
            {
                // Matches rows with ModifyTime strictly after lastUpdateTime; ties are broken by
                // PriceListDetailId.
                var pricelistDetails = await _context.Set<PriceListsDetail>().Where(x => x.ModifyTime > lastUpdateTime && x.PriceListId == pricelistId)
                    .OrderBy(x => x.ModifyTime).ThenBy(x => x.PriceListDetailId).Skip(skip).Take(top).ProjectTo<PriceListsDetailDto>(_mapper.ConfigurationProvider).ToListAsync();

                // An empty page answers 404, including one past the last matching line.
                if (!pricelistDetails.Any())
                {
                    return NotFound();
                }
                return Ok(pricelistDetails);
            }
            catch (Exception ex)
            {
                return BadRequest(new ErrorMessageModel<string>(ex.Message));
            }
        }

        [HttpPost("{pricelistId}/Products")]
        [ProducesResponseType(200)]
        public async Task<ActionResult<List<PriceListsDetailDto>>> GetByProductsAsync(int pricelistId, [FromBody] List<string> productIds, int top = 1000, int skip = 0)
        {
            try
            {
                // Trims every id, drops null and empty ones, and removes case-sensitive
                // duplicates; a null body gives an empty list. For example, [" A1", "A1", "",
                // null] becomes ["A1"].
                var requestedProductIds = (productIds?.Select(x => x?.Trim()).Where(x => !string.IsNullOrEmpty(x)).Select(x => x!).Distinct(StringComparer.Ordinal).ToList()) ?? [];
                // With nothing to look up, the action returns 200 with an empty list without
                // querying, unlike the GET's 404.
                if (requestedProductIds.Count == 0)
                {
                    return Ok(new List<PriceListsDetailDto>());
                }

                // The stored ProductId is also trimmed before the Contains test, so padding on
                // either side does not block a match. Top defaults to 1000 and skip to 0.
                var pricelistDetails = await _context.Set<PriceListsDetail>().Where(x => x.PriceListId == pricelistId && requestedProductIds.Contains(x.ProductId.Trim()))
                    .OrderBy(x => x.PriceListDetailId).Skip(skip).Take(top).ProjectTo<PriceListsDetailDto>(_mapper.ConfigurationProvider).ToListAsync();

                // An empty result still answers 200 with an empty list.
                return Ok(pricelistDetails);
            }
            catch (Exception ex)
            {
                return BadRequest(new ErrorMessageModel<string>(ex.Message));
            }
        }

    }
}
