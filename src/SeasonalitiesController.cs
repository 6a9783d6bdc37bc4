/*
 * Binds BaseController to Seasonality and SeasonalityDto, adding only a constructor that passes
 * the context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
    public class SeasonalitiesController : BaseController<Seasonality, SeasonalityDto>
    {
        public SeasonalitiesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }


}
