/*
 * Exposes TileMenuStyle records as TileMenuStyleDto, adding nothing to BaseController but a
 * constructor.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class TileMenuStylesController : BaseController<TileMenuStyle, TileMenuStyleDto>
    {
        public TileMenuStylesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
