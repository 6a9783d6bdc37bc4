/*
 * Binds the generic BaseController to Country entities and CountryDto, passing the context and
 * mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CountriesController : BaseController<Country, CountryDto>
{
    public CountriesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
