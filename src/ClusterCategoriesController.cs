/*
 * Binds ClusterCategory and its DTO to BaseController, adding no endpoints of its own.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync;

public class ClusterCategoriesController : BaseController<ClusterCategory, ClusterCategoryDto>
{
    public ClusterCategoriesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
}
