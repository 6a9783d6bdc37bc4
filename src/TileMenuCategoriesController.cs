/*
 * Exposes TileMenuCategory records as TileMenuCategoryDto through the members inherited from
 * BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class TileMenuCategoriesController : BaseController<TileMenuCategory, TileMenuCategoryDto>
    {
        public TileMenuCategoriesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
