/*
 * Holds only the integer key of a security system permission row.
 */
namespace Dtos;

public class SecuritySystemPermissionDto
{

    public int SecuritySystemPermissionId { get; set; }
}
