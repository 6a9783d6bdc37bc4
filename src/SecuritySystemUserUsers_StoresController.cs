/*
 * Binds BaseController to SecuritySystemUserUsersStore and SecuritySystemUserUsersStoreDto, adding
 * only a constructor that passes the context and mapper to the base.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync
{
    public class SecuritySystemUserUsers_StoresController : BaseController<SecuritySystemUserUsersStore, SecuritySystemUserUsersStoreDto>
    {
        public SecuritySystemUserUsers_StoresController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
