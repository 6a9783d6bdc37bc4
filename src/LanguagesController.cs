/*
 * Adds no actions, so Language records travel as LanguageDto through BaseController, built from
 * the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class LanguagesController : BaseController<Language, LanguageDto>
    {

        public LanguagesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
