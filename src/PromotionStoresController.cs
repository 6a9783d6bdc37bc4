/*
 * Returns the promotion-to-store links for one store. It overrides the base list action, filters
 * PromotionStore rows by storeId in the database and projects them to PromotionStoreDto through
 * the mapper's configuration.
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
    public class PromotionStoresController : BaseController<PromotionStore, PromotionStoreDto>
    {
        public PromotionStoresController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }


        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<PromotionStoreDto>>> GetListAsync(int storeId, int cashRegister)
        {
            try
            {

                // An unknown storeId gives an empty list with status 200, not 404; cashRegister
                // plays no part in the query.
                var result = await _context.Set<PromotionStore>().Where(p => p.StoreId == storeId).ProjectTo<PromotionStoreDto>(_mapper.ConfigurationProvider).ToListAsync();
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any exception, including a database failure, becomes a 400 whose body carries
                // only the exception message.
                return BadRequest(new { error = ex.Message });
            }
        }

    }
}
