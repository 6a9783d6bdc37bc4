using System.Reflection;
using AutoMapper;
using Entities;

namespace WebApi.Helper;

/// <summary>
/// Maps every entity to its DTO (Entities.Entities.X and Dtos.XDto) and back. The maps back
/// leave navigation members alone: the controllers upsert every child row themselves.
/// </summary>
public class MappingProfile : Profile
{
    public MappingProfile()
    {
        var assembly = typeof(AppDbContext).Assembly;
        foreach (var entity in assembly.GetTypes().Where(t => t.Namespace == "Entities.Entities"))
        {
            var dto = assembly.GetType("Dtos." + entity.Name + "Dto");
            if (dto == null)
                continue;

            CreateMap(entity, dto);
            CreateMap(dto, entity).ForAllMembers(member =>
            {
                if (IsNavigation(member.DestinationMember))
                    member.Ignore();
            });
        }
    }

    private static bool IsNavigation(MemberInfo member)
    {
        var type = ((PropertyInfo)member).PropertyType;
        return !type.IsValueType && type != typeof(string);
    }
}
