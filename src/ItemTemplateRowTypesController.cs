/*
 * Adds no actions, so ItemTemplateRowType records travel as ItemTemplateRowTypeDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class ItemTemplateRowTypesController : BaseController<ItemTemplateRowType, ItemTemplateRowTypeDto>
    {

        public ItemTemplateRowTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
