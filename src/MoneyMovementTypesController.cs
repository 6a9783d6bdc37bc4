/*
 * Adds no actions, so MoneyMovementType records travel as MoneyMovementTypeDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class MoneyMovementTypesController : BaseController<MoneyMovementType, MoneyMovementTypeDto>
    {

        public MoneyMovementTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
