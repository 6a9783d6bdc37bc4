/*
 * Binds BaseController to SecuritySystemRole and SecuritySystemRoleDto, adding only a constructor
 * that passes the context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
    public class SecuritySystemRoleController : BaseController<SecuritySystemRole, SecuritySystemRoleDto>
    {
        public SecuritySystemRoleController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
