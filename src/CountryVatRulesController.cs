/*
 * Binds the generic BaseController to CountryVatRule entities and CountryVatRuleDto, passing the
 * context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CountryVatRulesController : BaseController<CountryVatRule, CountryVatRuleDto>
{
    public CountryVatRulesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
