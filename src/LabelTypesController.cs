/*
 * Adds no actions, so LabelType records travel as LabelTypeDto through BaseController, built from
 * the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class LabelTypesController : BaseController<LabelType, LabelTypeDto>
    {

        public LabelTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
