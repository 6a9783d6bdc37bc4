/*
 * Adds no actions, so FeatureValue records travel as FeatureValueDto through what BaseController
 * provides, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync
{
    public class FeatureValuesController : BaseController<FeatureValue, FeatureValueDto>
    {

        public FeatureValuesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
}
