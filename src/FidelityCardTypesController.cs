/*
 * Adds no actions, so FidelityCardType records travel as FidelityCardTypeDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class FidelityCardTypesController : BaseController<FidelityCardType, FidelityCardTypeDto>
    {

        public FidelityCardTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
