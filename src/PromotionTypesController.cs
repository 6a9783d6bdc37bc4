/*
 * Specializes BaseController for PromotionType and PromotionTypeDto; its constructor only passes
 * the context and mapper on.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities; 

namespace WebApi.Controllers.Sync
{    
    public class PromotionTypesController : BaseController<PromotionType, PromotionTypeDto>
    {
        public PromotionTypesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
         
    }
}
