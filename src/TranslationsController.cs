/*
 * Returns the translation strings for a store's language. The language is the LanguageId of the
 * store's country. If that language has no rows, the English set is returned instead. An unknown
 * store gives 204, and any exception gives a 400 with the message.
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
    public class TranslationsController : BaseController<Translation, TranslationDto>
    {
        public TranslationsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public override async Task<ActionResult<List<TranslationDto>>> GetListAsync(int storeId, int cashRegister)
        {
            try
            {
                // This lookup and the Find below run synchronously, unlike the translation query.
                Store? store = _context.Stores.Where(s => s.StoreId == storeId).FirstOrDefault();

                if (store == null)
                    return NoContent();

                // Falls back to "IT" when the country is not found or its LanguageId is null.
                string storeLanguageId = _context.Find<Country>(store.CountryId)?.LanguageId ?? "IT";

                var items = await _context.Set<Translation>()
                    .Where(t => t.LanguageId == storeLanguageId)
                    .ProjectTo<TranslationDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

                // The fallback only applies when the language has no rows at all. For example, a
                // store whose country has LanguageId "FR" gets the EN rows if there is no FR row.
                // If EN is also empty, the response is 200 with an empty list.
                if (items.Count == 0)
                    items = await _context.Set<Translation>()
                    .Where(t => t.LanguageId == "EN")
                    .ProjectTo<TranslationDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();
                return Ok(items);
            }
            catch (Exception ex)
            {
                return BadRequest(new { ExceptionMessage = ex.Message });
            }
        }
    }
}
