/*
 * Adds no actions, so Linkage records travel as LinkageDto through BaseController, built from the
 * injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class LinkagesController : BaseController<Linkage, LinkageDto>
    {

        public LinkagesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
