/*
 * Binds the generic BaseController to CustomResource entities and CustomResourceDto, passing the
 * context and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CustomResourcesController : BaseController<CustomResource, CustomResourceDto>
{
    public CustomResourcesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
