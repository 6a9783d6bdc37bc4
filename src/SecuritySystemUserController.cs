/*
 * Binds BaseController to SecuritySystemUser and SecuritySystemUserDto, adding only a constructor
 * that passes the database context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
      public class SecuritySystemUserController : BaseController<SecuritySystemUser, SecuritySystemUserDto>
    {
        public SecuritySystemUserController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
