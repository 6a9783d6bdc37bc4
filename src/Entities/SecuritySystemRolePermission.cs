/*
 * Entity row that holds only its integer key, SecuritySystemRolePermissionId.
 */
namespace Entities.Entities;

public class SecuritySystemRolePermission
{
    public int SecuritySystemRolePermissionId { get; set; }
}
