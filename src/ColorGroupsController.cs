/*
 * Binds ColorGroup and its DTO to BaseController, adding no endpoints of its own.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync;

public class ColorGroupsController : BaseController<ColorGroup, ColorGroupDto>
{
    public ColorGroupsController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
}
