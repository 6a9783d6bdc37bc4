/*
 * Serves reorder points for one store's sync. It first finds the store's replenishment cluster: a
 * store cluster whose category code is "RPL" and whose details include the store. It then pages
 * that cluster's reorder points that were modified after the given time, and projects them to DTOs
 * through the AutoMapper configuration.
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
    public class ReorderPointsController : BaseBigIModifyTimeController<ReorderPoint, ReorderPointDto>
    {
        public ReorderPointsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<ReorderPointDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            try
            {
                // A store with no "RPL" cluster gets 404 before any reorder points are queried.
                var replinishmentStoreClusterId = GetReplenishmentStoreCluster(storeId);
                if (replinishmentStoreClusterId == null)
                {
                    return NotFound();
                }

                // Ordering by ModifyTime and then ReorderPointId keeps Skip/Take pages stable when
                // several rows share a modification time.
                var ReorderPoints = await _context.Set<ReorderPoint>()
                    .Where(x => x.ModifyTime > lastUpdateTime && x.StoreClusterId == replinishmentStoreClusterId)
                    .OrderBy(x => x.ModifyTime).ThenBy(x => x.ReorderPointId)
                    .Skip(skip)
                    .Take(top)
                    .ProjectTo<ReorderPointDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

                // An empty page also returns 404, so running past the last page looks the same as
                // a store with no cluster.
                if (ReorderPoints.Count == 0)
                {
                    return NotFound();
                }

                return Ok(ReorderPoints);
            }
            catch (Exception ex)
            {
                return BadRequest(new { message = ex.Message });
            }
        }

        /// <summary>
        /// This joins clusters to their detail rows and to their category. It keeps only rows whose
        /// category code is "RPL" and whose detail row names the store. The query runs
        /// synchronously, and FirstOrDefault has no ordering, so if the store is in several such
        /// clusters, which one is picked is not fixed.
        /// </summary>
        private int? GetReplenishmentStoreCluster(int storeId)
        {
            var storeCluster= _context.StoreClusters
            .Join(_context.StoreClusterDetails,
                  sc => sc.StoreClusterId,
                  sdc => sdc.StoreClusterId,
                  (sc, sdc) => new { sc, sdc })
            .Join(_context.ClusterCategories,
                  x => x.sc.ClusterCategoryId,
                  cc => cc.ClusterCategoryId,
                  (x, cc) => new { x.sc, x.sdc, cc })
            .Where(x => x.cc.Code == "RPL" && x.sdc.StoreId == storeId)
            .FirstOrDefault();
            // No match yields null, which the caller turns into 404.
            return storeCluster?.sc.StoreClusterId;
        }

    }
}
