/*
 * Binds the generic BaseController to DefaultCause entities and DefaultCauseDto, passing the
 * context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class DefaultCausesController : BaseController<DefaultCause, DefaultCauseDto>
{
    public DefaultCausesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
