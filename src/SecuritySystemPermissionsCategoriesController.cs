/*
 * Binds BaseController to SecuritySystemPermissionsCategory and its DTO, adding only a constructor
 * that passes the database context and AutoMapper mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
     public class SecuritySystemPermissionsCategoriesController : BaseController<SecuritySystemPermissionsCategory, SecuritySystemPermissionsCategoryDto>
    {
        public SecuritySystemPermissionsCategoriesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
