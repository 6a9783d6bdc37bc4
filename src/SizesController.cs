/*
 * Binds BaseController to Size and SizeDto, adding only a constructor that passes the database
 * context and AutoMapper mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace WebApi.Controllers.Sync
{
      public class SizesController : BaseController<Size, SizeDto>
    {
        public SizesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
