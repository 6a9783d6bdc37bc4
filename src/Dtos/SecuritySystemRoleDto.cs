/*
 * Holds only the integer key of a security system role row.
 */
namespace Dtos;

public class SecuritySystemRoleDto
{

    public int SecuritySystemRoleId { get; set; }
}
