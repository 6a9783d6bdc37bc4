/*
 * Holds a session's integer key and an optional transfer time.
 */
namespace Dtos;

public class SessionDto
{

    public int SessionId { get; set; }


    public DateTime? TransferTime { get; set; }
}
