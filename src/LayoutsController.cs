/*
 * Adds no actions, so Layout records travel as LayoutDto through BaseBigILastUpdateTimeController,
 * built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class LayoutsController : BaseBigILastUpdateTimeController<Layout, LayoutDto>
    {

        public LayoutsController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
