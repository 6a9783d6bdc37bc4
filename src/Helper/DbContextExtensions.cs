using AutoMapper;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Helper;

public static class DbContextExtensions
{
    /// <summary>
    /// Finds the row by the DTO's key (a row already tracked in this request included) and maps
    /// the DTO onto it, or maps a new entity and adds it. Nothing is saved here.
    /// </summary>
    public static async Task<TEntity> UpsertEntityAsync<TEntity, TDto>(this DbContext context, IMapper mapper, TDto dto, Func<TDto, object> key)
        where TEntity : class
    {
        var entity = await context.Set<TEntity>().FindAsync(key(dto));
        if (entity == null)
        {
            entity = mapper.Map<TEntity>(dto);
            context.Set<TEntity>().Add(entity);
        }
        else
        {
            mapper.Map(dto, entity);
        }
        return entity;
    }
}
