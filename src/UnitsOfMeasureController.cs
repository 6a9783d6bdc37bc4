/*
 * Exposes UnitsOfMeasure records as UnitsOfMeasureDto through the members inherited from
 * BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class UnitsOfMeasureController : BaseController<UnitsOfMeasure, UnitsOfMeasureDto>
    {
        public UnitsOfMeasureController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
