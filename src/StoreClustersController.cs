/*
 * Binds BaseController to StoreCluster and StoreClusterDto, adding only a constructor that passes
 * the database context and AutoMapper mapper to the base.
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
      public class StoreClustersController : BaseController<StoreCluster, StoreClusterDto>
    {
        public StoreClustersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
