/*
 * Holds only the integer key of a user-role link row.
 */
namespace Dtos;

public class SecuritySystemUserUsersSecuritySystemRoleRoleDto
{

    public int SecuritySystemUserUsersSecuritySystemRoleRoleId { get; set; }
}
