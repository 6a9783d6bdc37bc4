/*
 * Declares no actions of its own, so the Event endpoints, exchanged as EventDto, come from
 * BaseController, which receives the context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class EventsController : BaseController<Event, EventDto>
    {

        public EventsController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
