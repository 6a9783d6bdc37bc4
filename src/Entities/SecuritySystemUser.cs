/*
 * Entity row that holds only its integer key, SecuritySystemUserId.
 */
namespace Entities.Entities;

public class SecuritySystemUser
{
    public int SecuritySystemUserId { get; set; }
}
