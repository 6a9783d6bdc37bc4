/*
 * Entity row that holds only its integer key, SecuritySystemRoleId.
 */
namespace Entities.Entities;

public class SecuritySystemRole
{
    public int SecuritySystemRoleId { get; set; }
}
