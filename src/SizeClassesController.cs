/*
 * Binds BaseController to SizeClass and SizeClassDto, adding only a constructor that passes the
 * context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
      public class SizeClassesController : BaseController<SizeClass, SizeClassDto>
    {
        public SizeClassesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
