/*
 * Binds BaseController to Season and SeasonDto, adding only a constructor that passes the context
 * and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
   public class SeasonsController : BaseController<Season, SeasonDto>
    {
        public SeasonsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
