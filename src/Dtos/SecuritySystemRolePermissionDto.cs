/*
 * Holds only the integer key of a role permission row.
 */
namespace Dtos;

public class SecuritySystemRolePermissionDto
{

    public int SecuritySystemRolePermissionId { get; set; }
}
