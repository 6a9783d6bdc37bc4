/*
 * Returns the sync settings for one store as a SyncStoreDto. When the store has no stored row, it
 * returns a built default in which every listed sync-in and sync-out flag is enabled.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync
{
    [Authorize]

    [Route("api/[controller]")]
    [ApiController]
    public class SyncStoresController : ControllerBase
    {
        private readonly AppDbContext _context;
        private IMapper _mapper;

        public SyncStoresController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpGet]
        public async Task<IActionResult> GetListAsync(int storeId)
        {
            // No ordering is applied, so if several rows share the StoreId, which one is returned
            // is not fixed.
            var syncStore = await _context.SyncStores
                .Where(x => x.StoreId == storeId)
                .ProjectTo<SyncStoreDto>(_mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();

            // The fallback is still a 200 response, so callers cannot tell a stored row from the
            // default. Properties not set here keep their type defaults.
            if (syncStore == null)
                return Ok(new SyncStoreDto
                {
                    StoreId = storeId,
                    IsSyncInAllEnabled = true,
                    IsSyncInExecuteUpdateCommandsEnabled = true,
                    IsSyncInRegistryTablesEnabled = true,
                    IsSyncInProductsEnabled = true,
                    IsSyncInPriceListsEnabled = true,
                    IsSyncInPromotionsEnabled = true,
                    IsSyncInFidelityCardsEnabled = true,
                    IsSyncInApplicationLogEnabled = true,
                    IsSyncOutAllEnabled = true
                });
            return Ok(syncStore);
        }
    }
}
