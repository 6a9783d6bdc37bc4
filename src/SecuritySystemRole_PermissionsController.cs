/*
 * Binds BaseController to SecuritySystemRolePermission and its DTO, adding only a constructor that
 * passes the database context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
     public class SecuritySystemRole_PermissionsController : BaseController<SecuritySystemRolePermission, SecuritySystemRolePermissionDto>
    {
        public SecuritySystemRole_PermissionsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
