/*
 * Session entity with an integer key and a nullable TransferTime.
 */
namespace Entities.Entities;

public class Session
{
    public int SessionId { get; set; }

    public DateTime? TransferTime { get; set; }
}
