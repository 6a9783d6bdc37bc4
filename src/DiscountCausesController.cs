/*
 * Binds the generic BaseController to DiscountCause entities and DiscountCauseDto, passing the
 * context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class DiscountCausesController : BaseController<DiscountCause, DiscountCauseDto>
{
    public DiscountCausesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
