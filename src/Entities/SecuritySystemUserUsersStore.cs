/*
 * Entity row that holds only its integer key, SecuritySystemUserUsersStoreId.
 */
namespace Entities.Entities;

public class SecuritySystemUserUsersStore
{
    public int SecuritySystemUserUsersStoreId { get; set; }
}
