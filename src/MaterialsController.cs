/*
 * Adds no actions, so Material records travel as MaterialDto through BaseController, built from
 * the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class MaterialsController : BaseController<Material, MaterialDto>
    {

        public MaterialsController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
