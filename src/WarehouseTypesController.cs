/*
 * Exposes WarehouseType records as WarehouseTypeDto through the members inherited from
 * BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class WarehouseTypesController : BaseController<WarehouseType, WarehouseTypeDto>
    {
        public WarehouseTypesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
