/*
 * Adds no actions, so FidelityRedemptionType records travel as FidelityRedemptionTypeDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class FidelityRedemptionTypesController : BaseController<FidelityRedemptionType, FidelityRedemptionTypeDto>
    {

        public FidelityRedemptionTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
