/*
 * Registers the sync endpoints for sale targets on the generic base controller, passing the
 * context and mapper through.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class SaleTargetsController : BaseController<SaleTarget, SaleTargetDto>
    {
        public SaleTargetsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }

}
