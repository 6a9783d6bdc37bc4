/*
 * Entity row that holds only its integer key, SecuritySystemUserUsersSecuritySystemRoleRoleId.
 */
namespace Entities.Entities;

public class SecuritySystemUserUsersSecuritySystemRoleRole
{
    public int SecuritySystemUserUsersSecuritySystemRoleRoleId { get; set; }
}
