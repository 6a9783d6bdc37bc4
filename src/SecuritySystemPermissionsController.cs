/*
 * Binds BaseController to SecuritySystemPermission and SecuritySystemPermissionDto, adding only a
 * constructor that passes the database context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
      public class SecuritySystemPermissionsController : BaseController<SecuritySystemPermission, SecuritySystemPermissionDto>
    {
        public SecuritySystemPermissionsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
