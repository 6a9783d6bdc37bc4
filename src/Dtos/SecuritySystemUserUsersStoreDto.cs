/*
 * Holds only the integer key of a user-store link row.
 */
namespace Dtos;

public class SecuritySystemUserUsersStoreDto
{

    public int SecuritySystemUserUsersStoreId { get; set; }
}
