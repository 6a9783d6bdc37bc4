/*
 * Binds the generic BaseController to CurrencyDivision entities and CurrencyDivisionDto, passing
 * the context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CurrencyDivisionsController : BaseController<CurrencyDivision, CurrencyDivisionDto>
{
    public CurrencyDivisionsController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
