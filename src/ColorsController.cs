/*
 * Binds Color and ColorDto to BaseController, forwarding context and mapper and adding no
 * endpoints of its own.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace WebApi.Controllers.Sync;

public class ColorsController : BaseController<Color, ColorDto>
{
    public ColorsController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
     
    }
}
