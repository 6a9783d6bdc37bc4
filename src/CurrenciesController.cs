/*
 * Binds the generic BaseController to Currency entities and CurrencyDto, passing the context and
 * mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CurrenciesController : BaseController<Currency, CurrencyDto>
{
    public CurrenciesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
