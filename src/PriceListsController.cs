/*
 * Exposes the sync controllers that serve store catalog and inventory data. Most classes here only
 * forward the context and mapper to a base controller and inherit its endpoints. The price list
 * endpoint finds the store's company and collects the IDs of B2B and B2C price lists that have not
 * yet ended. It then keeps only the projected price list DTOs with those IDs. The product
 * container controller serves pages of non-draft containers changed after a given time for one
 * store, and accepts upserts of a container alone or of a container with its detail and serial
 * rows, pruning stored details that are absent from the payload.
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
using WebApi.Helper;

namespace WebApi.Controllers.Sync
{
    public class PriceListsController : BaseController<PriceList, PriceListDto>
    {
        public PriceListsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

        /// <summary>
        /// Returns the price lists tied to the store's company (B2B) or to its stores (B2C) whose
        /// end date is after today. Every path returns either 200 or 400, where the 400 carries
        /// only the exception message.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<PriceListDto>>> GetListAsync(int storeId, int cashRegister)
        {
            try
            {
                // First throws when no store has this storeId, so an unknown store ends in the
                // catch block as a 400 rather than an empty list.
                int companyId = _context.Set<Store>().Where(s => s.StoreId == storeId).Select(s => s.CompanyId).First();
                // The result is used below as the set of store IDs that B2C price lists may belong
                // to.
                var stores = await GetStoresForCompany(null, storeId);

                List<int> B2bpriceLists = new();

                // When the company ID equals 1, no B2B lists are gathered, so only B2C lists
                // decide the result.
                if (companyId != 1)
                {
                    // A list matches when the company is either its source or its destination. The
                    // comparison is strict, so a list whose end date is today is already excluded.
                    B2bpriceLists = _context.Set<B2bpriceList>()
                                  .Where(b2b => b2b.DestinationCompanyId == companyId ||
                                                b2b.SourceCompanyId == companyId)
                                  .Where(b2b => b2b.EndDate > DateOnly.FromDateTime(DateTime.Now))
                                  .Select(b2b => b2b.PriceListId)
                                  .ToList();
                }

                // Today's date comes from the server's local clock, the same as in the B2B query.
                var B2cpriceLists = _context.Set<B2cpriceList>()
                                  .Where(b2c => stores.Contains(b2c.StoreId))
                                  .Where(b2c => b2c.EndDate > DateOnly.FromDateTime(DateTime.Now))
                                  .Select(b2b => b2b.PriceListId)
                                  .ToList();

                // Distinct drops an ID that appears as both a B2B and a B2C list, so each matching
                // price list is returned once.
                var allPriceLists = B2bpriceLists.Concat(B2cpriceLists).Distinct();

                // Every price list is projected and loaded first, then filtered in memory by the
                // collected IDs.
                var dtos = await _context.Set<PriceList>().ProjectTo<PriceListDto>(_mapper.ConfigurationProvider).ToListAsync();

                // With no matching IDs, this yields an empty list that is still returned with 200.
                dtos = dtos.Where(x => allPriceLists.Contains(x.PriceListId)).ToList();

                return Ok(dtos);
            }
            catch (Exception ex)
            {
                return BadRequest(new { message = $"{ex.Message}" });
            }
        }
    }

    public class ProducerLinesController : BaseController<ProducerLine, ProducerLineDto>
    {
        public ProducerLinesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProducersController : BaseController<Producer, ProducerDto>
    {
        public ProducersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProducerTypesController : BaseController<ProducerType, ProducerTypeDto>
    {
        public ProducerTypesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    /// <summary>
    /// ProductAttributes0 through ProductAttributes9 each get their own controller of this same
    /// shape, ten in all, each adding nothing beyond constructor forwarding.
    /// </summary>
    public class ProductAttributes0Controller : BaseController<ProductAttributes0, ProductAttributes0Dto>
    {
        public ProductAttributes0Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProductAttributes1Controller : BaseController<ProductAttributes1, ProductAttributes1Dto>
    {
        public ProductAttributes1Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }
    public class ProductAttributes2Controller : BaseController<ProductAttributes2, ProductAttributes2Dto>
    {
        public ProductAttributes2Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }
    public class ProductAttributes3Controller : BaseController<ProductAttributes3, ProductAttributes3Dto>
    {
        public ProductAttributes3Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }
    public class ProductAttributes4Controller : BaseController<ProductAttributes4, ProductAttributes4Dto>
    {
        public ProductAttributes4Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }
    public class ProductAttributes5Controller : BaseController<ProductAttributes5, ProductAttributes5Dto>
    {
        public ProductAttributes5Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }
    public class ProductAttributes6Controller : BaseController<ProductAttributes6, ProductAttributes6Dto>
    {
        public ProductAttributes6Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProductAttributes7Controller : BaseController<ProductAttributes7, ProductAttributes7Dto>
    {
        public ProductAttributes7Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProductAttributes8Controller : BaseController<ProductAttributes8, ProductAttributes8Dto>
    {
        public ProductAttributes8Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProductAttributes9Controller : BaseController<ProductAttributes9, ProductAttributes9Dto>
    {
        public ProductAttributes9Controller(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    /// <summary>
    /// Overrides the inherited list endpoint with store-scoped incremental paging and adds two POST
    /// sync endpoints for containers.
    /// </summary>
    public class ProductContainersController : BaseBigIModifyTimeController<ProductContainer, ProductContainerDto>
    {
        public ProductContainersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

        /// <summary>
        /// Incremental pull. With lastUpdateTime T, skip 0 and top 100, it returns the first 100
        /// matching rows whose ModifyTime is strictly after T. ThenBy on the container ID fixes the
        /// order of rows with equal times, so consecutive skip values do not repeat or drop rows.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<ProductContainerDto>>> GetListAsync(DateTime lastUpdateTime, int top, int skip, int storeId, int cashRegister)
        {
            try
            {
                // Only containers whose type code is PIL and whose state is not DRF are included.
                // The filter on the type goes through the navigation property inside the query.
                var dtos = await _context.Set<ProductContainer>()
                        .Where(x => x.ProductContainerType.Code == "PIL")
                        .Where(x => x.ProductContainerState != "DRF")
                        .Where(x => x.StoreId == storeId)
                        .Where(x => x.ModifyTime > lastUpdateTime)
                        .OrderBy(x => x.ModifyTime).ThenBy(x => x.ProductContainerId).Skip(skip).Take(top).
                        ProjectTo<ProductContainerDto>(_mapper.ConfigurationProvider).ToListAsync();
                return Ok(dtos);
            }
            catch (Exception ex)
            {
                return BadRequest(new { message = $"{ex.Message}" });
            }
        }

        /// <summary>
        /// Upserts a single container from the DTO, keyed by ProductContainerId, and does not touch
        /// detail or serial rows itself.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> PostProductContainer([FromBody] ProductContainerDto productContainer)
        {
            // Perform the upsert operation for ProductContainer
            var entity = await _context.UpsertEntityAsync<ProductContainer, ProductContainerDto>(
                _mapper,
                productContainer,
                dto => dto.ProductContainerId // Primary key resolver
            );

            // The 404 is returned before SaveChangesAsync is called, so this method commits
            // nothing in that case.
            if (entity == null)
            {
                return NotFound(new { message = "Product Container not found" });
            }

            await _context.SaveChangesAsync(); // Save the parent entity changes

            // Return Ok with a success message
            return Ok(new { message = "ProductContainer synced successfully" });
        }

        /// <summary>
        /// Syncs a container and its whole detail tree. Stored detail rows missing from the payload
        /// are deleted first. Then the container, each detail and each serial row is inserted or
        /// updated by its key.
        /// </summary>
        [HttpPost("InventoryProductContainers")]
        public async Task<IActionResult> SyncInventoryProductContainers([FromBody] ProductContainerDto productContainer)
        {
            // Get the rowIds of ProductContainerDetailDto objects in the productContainer list
            var dtoDetailsRowIds = productContainer.ProductContainerDetails.Select(x => x.ProductContainerRowId).ToList();
            // Find the stored ProductContainerDetail rows that are not in the list of rowIds
            var missingDtoDetails = await _context.Set<ProductContainerDetail>()
                .Where(x => x.ProductContainerId == productContainer.ProductContainerId)
                .ToListAsync();
            // Example: stored rows 1, 2, 3 and payload rows 2, 3, 4. Row 1 is removed here, and
            // row 4 is added in the loop below.
            missingDtoDetails = missingDtoDetails.Where(x => !dtoDetailsRowIds.Contains(x.ProductContainerRowId))
                .ToList();
            // Remove the missing ProductContainerDetail rows
            if (missingDtoDetails.Count > 0)
            {
                _context.RemoveRange(missingDtoDetails);
                // This save runs on its own, before any upsert, so the deletions stay committed
                // even if a later step throws.
                await _context.SaveChangesAsync();
            }
            // Perform the upsert operation for ProductContainer
            var entity = await _context.Set<ProductContainer>().FindAsync(productContainer.ProductContainerId);
            if (entity == null)
            {
                entity = new ProductContainer();
                // The DTO is mapped onto a fresh entity before it is added, so the entity is
                // tracked with its mapped key and values.
                _mapper.Map<ProductContainerDto, ProductContainer>(productContainer, entity);
                _context.Set<ProductContainer>().Add(entity);
            }
            else
            {
                // Mapping onto the tracked entity lets change tracking turn the changed properties
                // into an update on the next save.
                _mapper.Map<ProductContainerDto, ProductContainer>(productContainer, entity);
            }
            // Perform the upsert operation for each ProductContainerDetail
            foreach (var productContainerDetail in productContainer.ProductContainerDetails)
            {
                // Detail rows are looked up by ProductContainerRowId alone, which is the same key
                // used above to decide deletions.
                var detailEntity = await _context.Set<ProductContainerDetail>().FindAsync(productContainerDetail.ProductContainerRowId);
                if (detailEntity == null)
                {
                    detailEntity = new ProductContainerDetail();
                    _mapper.Map<ProductContainerDetailDto, ProductContainerDetail>(productContainerDetail, detailEntity);
                    _context.Set<ProductContainerDetail>().Add(detailEntity);
                }
                else
                {
                    _mapper.Map<ProductContainerDetailDto, ProductContainerDetail>(productContainerDetail, detailEntity);
                }
                // Perform the upsert operation for each ProductContainersSn
                foreach (var productContainerSn in productContainerDetail.ProductContainersSns)
                {
                    // Serial rows are matched by ProductContainerSnid and are inserted or updated
                    // the same way as details.
                    var snEntity = await _context.Set<ProductContainersSn>().FindAsync(productContainerSn.ProductContainerSnid);
                    if (snEntity == null)
                    {
                        snEntity = new ProductContainersSn();
                        _mapper.Map<ProductContainersSnDto, ProductContainersSn>(productContainerSn, snEntity);
                        _context.Set<ProductContainersSn>().Add(snEntity);
                    }
                    else
                    {
                        _mapper.Map<ProductContainersSnDto, ProductContainersSn>(productContainerSn, snEntity);
                    }
                }
            }
            // A single save commits the container, its details and its serial rows together.
            await _context.SaveChangesAsync();
            return Ok(new { message = "ProductContainer synced successfully" });
        }

    }

    public class ProductContainerTypesController : BaseController<ProductContainerType, ProductContainerTypeDto>
    {
        public ProductContainerTypesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }

    public class ProductFamiliesController : BaseController<ProductFamily, ProductFamilyDto>
    {
        public ProductFamiliesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {

        }

    }


}
