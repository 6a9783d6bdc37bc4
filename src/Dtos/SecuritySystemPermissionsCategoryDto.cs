/*
 * Holds only the integer key of a permissions category row.
 */
namespace Dtos;

public class SecuritySystemPermissionsCategoryDto
{

    public int SecuritySystemPermissionsCategoryId { get; set; }
}
