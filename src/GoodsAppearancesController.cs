/*
 * Adds no actions, so GoodsAppearance records travel as GoodsAppearanceDto through BaseController,
 * built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class GoodsAppearancesController : BaseController<GoodsAppearance, GoodsAppearanceDto>
    {

        public GoodsAppearancesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
