/*
 * Binds BaseController to StoreBrand and StoreBrandDto, adding only a constructor that passes the
 * database context and mapper to the base.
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
     public class StoreBrandsController : BaseController<StoreBrand, StoreBrandDto>
    {
        public StoreBrandsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
