using AutoMapper;
using Entities;

namespace WebApi.Controllers.Sync;

/// <summary>
/// Pages a large table in ModifyTime order.
/// </summary>
public abstract class BaseBigIModifyTimeController<TEntity, TDto> : BaseBigIController<TEntity, TDto> where TEntity : class
{
    protected BaseBigIModifyTimeController(AppDbContext context, IMapper mapper) : base(context, mapper, "ModifyTime")
    {
    }
}
