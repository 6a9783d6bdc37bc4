/*
 * Binds the generic BaseController to CustomsCode entities and CustomsCodeDto, passing the context
 * and mapper up unchanged.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;


public class CustomsCodesController : BaseController<CustomsCode, CustomsCodeDto>
{
    public CustomsCodesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
    
}
