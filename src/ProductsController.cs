/*
 * Serves product data to sync clients over anonymous HTTP endpoints backed by the EF Core context.
 * The GET endpoint pages through products changed after a given time, filtered by distribution
 * store cluster and company and projected to ProductDto through AutoMapper. The two POST endpoints
 * take a list of product IDs and return the keys used to match products, either per product or per
 * style, each with its trimmed, de-duplicated barcodes. Each action catches any exception and
 * returns 400 with the exception message.
 */
using Dtos;
using Entities;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
    [Route("api/[controller]")]
    [ApiController]
    [AllowAnonymous]
    public class ProductsController : ControllerBase
    {
        /// <summary>
        /// Both come in through constructor injection and are only read after that.
        /// </summary>
        protected readonly AppDbContext _context;
        protected IMapper _mapper;

        public ProductsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        /// <summary>
        /// Returns one page of products modified after lastUpdateTime. Ordering by ProductId before
        /// Skip/Take keeps pages consistent across calls, so skip=100, top=50 yields the 101st to
        /// 150th matching rows. An empty page, whether past the end or because top is 0, returns
        /// 404 rather than an empty list.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public virtual async Task<ActionResult<List<ProductDto>>> GetListAsync(
            DateTime lastUpdateTime,
            int top, int skip, int distributionStoreClusterId, int companyId)
        {
            try
            {
                // ModifyTime must be strictly later, so a row stamped exactly at lastUpdateTime is
                // left out. A null cluster or company ID on a row matches every caller's value.
                var results = await _context.Products
                    .Where(x => x.ModifyTime > lastUpdateTime &&
                        (x.DistributionStoreClusterId == null || x.DistributionStoreClusterId == distributionStoreClusterId) &&
                        (x.CreateCompanyId == null || x.CreateCompanyId == companyId))
                    .OrderBy(x => x.ProductId)
                    .Skip(skip).Take(top)
                    .ProjectTo<ProductDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();
                var items = results;
                if (items.Count == 0)
                {
                    return NotFound();
                }
                else
                {
                    return Ok(items);
                }
            }
            catch (Exception cc)
            {
                // Query and mapping failures come back as 400 with the exception text, not as 500.
                return BadRequest(new { msg = cc.Message });
            }
        }

        /// <summary>
        /// Returns Code and barcodes for each requested product that exists. IDs with no matching
        /// product are simply absent from the result.
        /// </summary>
        [HttpPost("MatchKeys")]
        [ProducesResponseType(200)]
        public async Task<ActionResult<List<ProductMatchKeyDto>>> GetMatchKeysAsync([FromBody] List<string>? productIds)
        {
            try
            {
                // Normalises the request: a null body becomes empty, and IDs are trimmed, blanks
                // dropped and duplicates removed by ordinal comparison. For example, [" A1", "A1",
                // null, ""] becomes ["A1"].
                var requestedProductIds = productIds?
                    .Select(x => x?.Trim())
                    .Where(x => !string.IsNullOrEmpty(x))
                    .Select(x => x!)
                    .Distinct(StringComparer.Ordinal)
                    .ToList() ?? [];

                // Returns early so no database query runs for an empty ID list.
                if (requestedProductIds.Count == 0)
                {
                    return Ok(new List<ProductMatchKeyDto>());
                }

                var products = await _context.Products
                    .Where(x => requestedProductIds.Contains(x.ProductId))
                    .Select(x => new { x.ProductId, x.Code })
                    .ToListAsync();

                // Barcodes sit on styles, so the join to Styles supplies each barcode's ProductId.
                // Barcodes that are blank after trimming are filtered out in the query.
                var barcodes = await _context.StyleBarcodes
                    .Join(
                        _context.Styles,
                        barcode => barcode.StyleId,
                        style => style.StyleId,
                        (barcode, style) => new { barcode.Barcode, style.ProductId })
                    .Where(x => requestedProductIds.Contains(x.ProductId) &&
                        x.Barcode.Trim() != "")
                    .Select(x => new { x.ProductId, x.Barcode })
                    .ToListAsync();

                // Trims again in memory and de-duplicates per product, so "123 " and "123" on one
                // product become a single "123".
                var barcodesByProductId = barcodes
                    .GroupBy(x => x.ProductId)
                    .ToDictionary(
                        x => x.Key,
                        x => x.Select(y => y.Barcode.Trim())
                            .Where(y => !string.IsNullOrEmpty(y))
                            .Distinct(StringComparer.Ordinal)
                            .ToList());

                // A product with no barcodes gets an empty list, never null.
                var result = products.Select(x => new ProductMatchKeyDto
                {
                    ProductId = x.ProductId,
                    Code = x.Code,
                    Barcodes = barcodesByProductId.TryGetValue(x.ProductId, out var matchedBarcodes) ? matchedBarcodes : []
                }).ToList();

                return Ok(result);
            }
            catch (Exception cc)
            {
                return BadRequest(new { msg = cc.Message });
            }
        }

        /// <summary>
        /// Works like GetMatchKeysAsync but returns one entry per style of each requested product,
        /// with the style's size, color and attribute IDs. Barcodes are grouped by StyleId instead
        /// of ProductId.
        /// </summary>
        [HttpPost("StyleMatchKeys")]
        [ProducesResponseType(200)]
        public async Task<ActionResult<List<ProductStyleMatchKeyDto>>> GetStyleMatchKeysAsync([FromBody] List<string>? productIds)
        {
            try
            {
                var requestedProductIds = productIds?
                    .Select(x => x?.Trim())
                    .Where(x => !string.IsNullOrEmpty(x))
                    .Select(x => x!)
                    .Distinct(StringComparer.Ordinal)
                    .ToList() ?? [];

                if (requestedProductIds.Count == 0)
                {
                    return Ok(new List<ProductStyleMatchKeyDto>());
                }

                var styles = await _context.Styles
                    .Where(x => requestedProductIds.Contains(x.ProductId))
                    .Select(x => new
                    {
                        x.ProductId,
                        x.StyleId,
                        x.Code,
                        x.SizeId,
                        x.ColorId,
                        x.AttributeId
                    })
                    .ToListAsync();

                // Keeps StyleId from the join so barcodes can be attached to individual styles.
                var barcodes = await _context.StyleBarcodes
                    .Join(
                        _context.Styles,
                        barcode => barcode.StyleId,
                        style => style.StyleId,
                        (barcode, style) => new { barcode.Barcode, style.ProductId, style.StyleId })
                    .Where(x => requestedProductIds.Contains(x.ProductId) &&
                        x.Barcode.Trim() != "")
                    .Select(x => new { x.StyleId, x.Barcode })
                    .ToListAsync();

                var barcodesByStyleId = barcodes
                    .GroupBy(x => x.StyleId)
                    .ToDictionary(
                        x => x.Key,
                        x => x.Select(y => y.Barcode.Trim())
                            .Where(y => !string.IsNullOrEmpty(y))
                            .Distinct(StringComparer.Ordinal)
                            .ToList());

                // A style with no barcodes gets an empty list.
                var result = styles.Select(x => new ProductStyleMatchKeyDto
                {
                    ProductId = x.ProductId,
                    StyleId = x.StyleId,
                    Code = x.Code,
                    SizeId = x.SizeId,
                    ColorId = x.ColorId,
                    AttributeId = x.AttributeId,
                    Barcodes = barcodesByStyleId.TryGetValue(x.StyleId, out var matchedBarcodes) ? matchedBarcodes : []
                }).ToList();

                return Ok(result);
            }
            catch (Exception cc)
            {
                return BadRequest(new { msg = cc.Message });
            }
        }

    }
}
