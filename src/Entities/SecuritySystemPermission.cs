/*
 * Entity row that holds only its integer key, SecuritySystemPermissionId.
 */
namespace Entities.Entities;

public class SecuritySystemPermission
{
    public int SecuritySystemPermissionId { get; set; }
}
