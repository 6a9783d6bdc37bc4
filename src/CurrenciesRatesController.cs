/*
 * Binds the generic BaseController to CurrenciesRate entities and CurrenciesRateDto, passing the
 * context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CurrenciesRatesController : BaseController<CurrenciesRate, CurrenciesRateDto>
{
    public CurrenciesRatesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
