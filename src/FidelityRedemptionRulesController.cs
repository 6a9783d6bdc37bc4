/*
 * Adds no actions, so FidelityRedemptionRule records travel as FidelityRedemptionRuleDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class FidelityRedemptionRulesController : BaseController<FidelityRedemptionRule, FidelityRedemptionRuleDto>
    {

        public FidelityRedemptionRulesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
