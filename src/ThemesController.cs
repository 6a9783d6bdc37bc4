/*
 * Exposes Theme records as ThemeDto, adding only a constructor to BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class ThemesController : BaseController<Theme, ThemeDto>
    {
        public ThemesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
