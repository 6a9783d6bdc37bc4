/*
 * Serves promotion data for a store's sync in three forms: full promotions changed since a
 * timestamp, plain headers, and bare IDs. Each endpoint first resolves the store's promotion IDs
 * from PromotionStore rows through GetPromotionIdsToDownload. The result is then used as an
 * in-list filter on Promotion. GetListAsync pages the changed promotions and hands them to
 * BuildAggregatedPromotionDtosAsync. That method loads details, the store link and excluded
 * details in separate queries and attaches them to each DTO by PromotionId.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WebApi.Controllers.Sync
{
    public class PromotionsController : BaseBigILastUpdateTimeController<Promotion, PromotionDto>
    {
        public PromotionsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<PromotionDto>>> GetListAsync(
            DateTime lastUpdateTime,
            int top,
            int skip,
            int storeId,
            int cashRegister)
        {
            try
            {
                // The store's promotion IDs load first in a synchronous query and are sent back as
                // an in-list. A store with no links therefore yields an empty page and a 404.
                List<int> promotionIdsToGet = GetPromotionIdsToDownload(storeId);

                List<Promotion> promotions = await _context.Set<Promotion>()
                    .AsNoTracking()
                    .Where(p => p.LastUpdateTime > lastUpdateTime)
                    .Where(p => promotionIdsToGet.Contains(p.PromotionId))
                    .OrderBy(x => x.LastUpdateTime).ThenBy(x => x.PromotionId)
                    .Skip(skip)
                    .Take(top)
                    .ToListAsync();

                List<PromotionDto> result =
                    await BuildAggregatedPromotionDtosAsync(promotions, storeId);

                // An empty page, because nothing changed after lastUpdateTime or skip passed the
                // end, is reported as 404 rather than as an empty 200.
                if (result.Count == 0)
                {
                    return NotFound();
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                return BadRequest(new { error = ex.Message });
            }
        }

        /// <summary>
        /// Lightweight endpoint that returns only promotion headers (no details/stores).
        /// </summary>
        [HttpGet("Headers")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public async Task<ActionResult<List<PromotionDto>>> GetHeadersAsync(
            int storeId,
            int cashRegister)
        {
            try
            {
                // There is no LastUpdateTime filter and no paging here. Every promotion linked to
                // the store comes back ordered by ID, and an empty result is still 200.
                List<int> promotionIdsToGet = GetPromotionIdsToDownload(storeId);

                List<PromotionDto> headers = await _context.Set<Promotion>()
                    .AsNoTracking()
                    .Where(p => promotionIdsToGet.Contains(p.PromotionId))
                    .OrderBy(p => p.PromotionId)
                    .ProjectTo<PromotionDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

                return Ok(headers);
            }
            catch (Exception ex)
            {
                return BadRequest(new { error = ex.Message });
            }
        }

        /// <summary>
        /// A duplicate link row yields a duplicate ID, which does not change the outcome of
        /// Contains.
        /// </summary>
        private List<int> GetPromotionIdsToDownload(int storeId)
        {
            return _context.Set<PromotionStore>()
                .Where(ps => ps.StoreId == storeId)
                .Select(ps => ps.PromotionId)
                .ToList();
        }

        private async Task<List<PromotionDto>> BuildAggregatedPromotionDtosAsync(
            List<Promotion> promotions,
            int storeId)
        {
            // Mapping first lets an empty input return at once, skipping the cluster lookup and
            // all three child queries.
            var result = _mapper.Map<List<PromotionDto>>(promotions);
            if (result.Count == 0)
            {
                return result;
            }

            List<int> promotionIds = result.Select(p => p.PromotionId).Distinct().ToList();

            // Details are kept only when their ProductId is among the products tied to the store's
            // distribution store cluster. A promotion can therefore come back with fewer details
            // than the database holds for it.
            int? distributionStoreClusterId = GetDistributionStoreClusterId(storeId);
            List<string> productIds =
                GetDistributionStoreClusterProducts(distributionStoreClusterId);

            List<PromotionDetailDto> promotionDetails = await _context.Set<PromotionDetail>()
                .AsNoTracking()
                .Where(pd => promotionIds.Contains(pd.PromotionId))
                .Where(pd => productIds.Contains(pd.ProductId))
                .ProjectTo<PromotionDetailDto>(_mapper.ConfigurationProvider)
                .ToListAsync();

            // Only the requesting store's link is attached, not every store the promotion covers.
            List<PromotionStoreDto> promotionStores = await _context.Set<PromotionStore>()
                .AsNoTracking()
                .Where(ps => promotionIds.Contains(ps.PromotionId) && ps.StoreId == storeId)
                .ProjectTo<PromotionStoreDto>(_mapper.ConfigurationProvider)
                .ToListAsync();

            // Excluded details are filtered by promotion only, with no product or store condition.
            List<PromotionDetailsExcludedDto> promotionDetailsExcludeds =
                await _context.Set<PromotionDetailsExcluded>()
                    .AsNoTracking()
                    .Where(pde => promotionIds.Contains(pde.PromotionId))
                    .ProjectTo<PromotionDetailsExcludedDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

            // Each child set is grouped once by PromotionId. Indexing a lookup with an absent key
            // yields an empty sequence, so promotions without children get empty lists instead of
            // null.
            var detailsLookup = promotionDetails.ToLookup(x => x.PromotionId);
            var storesLookup = promotionStores.ToLookup(x => x.PromotionId);
            var excludedLookup = promotionDetailsExcludeds.ToLookup(x => x.PromotionId);

            foreach (var promotion in result)
            {
                promotion.PromotionDetails = detailsLookup[promotion.PromotionId].ToList();
                promotion.PromotionStores = storesLookup[promotion.PromotionId].ToList();
                promotion.PromotionDetailsExcludeds = excludedLookup[promotion.PromotionId].ToList();
            }

            return result;
        }
        /// <summary>
        /// Lightweight endpoint that returns ONLY promotion IDs.
        /// </summary>
        [HttpGet("Ids")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public async Task<ActionResult<List<int>>> GetIdsAsync(int? storeId)
        {
            // A storeId that is null or not positive, such as 0, skips store filtering and returns
            // the ID of every promotion.
            var query = _context.Set<Promotion>().AsNoTracking();

            // Apply store-specific filtering if provided
            if (storeId.HasValue && storeId.Value > 0)
            {
                var promotionIdsToGet = GetPromotionIdsToDownload(storeId.Value);
                query = query.Where(x => promotionIdsToGet.Contains(x.PromotionId));
            }

            // Fetch only IDs
            var ids = await query
                .Select(x => x.PromotionId)
                .ToListAsync();

            return Ok(ids);
        }
    }
}
