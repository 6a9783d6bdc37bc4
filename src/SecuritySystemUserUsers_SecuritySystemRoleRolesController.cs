/*
 * Binds BaseController to the SecuritySystemUserUsersSecuritySystemRoleRole entity and its DTO,
 * adding only a constructor that passes the database context and AutoMapper mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
      public class SecuritySystemUserUsers_SecuritySystemRoleRolesController : BaseController<SecuritySystemUserUsersSecuritySystemRoleRole, SecuritySystemUserUsersSecuritySystemRoleRoleDto>
    {
        public SecuritySystemUserUsers_SecuritySystemRoleRolesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
