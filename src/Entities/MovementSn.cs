namespace Entities.Entities;

/// <summary>
/// The key MovementSnid is set in AppDbContext; MovementId is required.
/// </summary>
public class MovementSn
{
    public Guid MovementSnid { get; set; }

    public Guid MovementId { get; set; }
}
