/*
 * Binds BaseController to Store and StoreDto, adding only a constructor that passes the database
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
        public class StoresController : BaseController<Store, StoreDto>
    {
        public StoresController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
