/*
 * Binds the generic BaseController to CountryVat entities and CountryVatDto, passing the context
 * and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CountryVatsController : BaseController<CountryVat, CountryVatDto>
{
    public CountryVatsController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
