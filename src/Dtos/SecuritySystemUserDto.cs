/*
 * Holds only the integer key of a security system user row.
 */
namespace Dtos;

public class SecuritySystemUserDto
{

    public int SecuritySystemUserId { get; set; }
}
