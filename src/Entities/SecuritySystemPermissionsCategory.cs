/*
 * Entity row that holds only its integer key, SecuritySystemPermissionsCategoryId.
 */
namespace Entities.Entities;

public class SecuritySystemPermissionsCategory
{
    public int SecuritySystemPermissionsCategoryId { get; set; }
}
