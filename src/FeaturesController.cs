/*
 * Adds no actions, so Feature records are served as FeatureDto through BaseController, which gets
 * the context and mapper from this constructor.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class FeaturesController : BaseController<Feature, FeatureDto>
    {

        public FeaturesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
