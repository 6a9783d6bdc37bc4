/*
 * Exposes Zone records as ZoneDto, adding only a constructor to BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class ZonesController : BaseController<Zone, ZoneDto>
    {
        public ZonesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
