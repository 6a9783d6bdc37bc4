namespace Entities.Entities;

/// <summary>
/// StoreDayCloseId is a nullable Guid, so a movement may have no day close.
/// </summary>
public class MoneyMovement
{
    public Guid MoneyMovementId { get; set; }

    public Guid? StoreDayCloseId { get; set; }

    public DateTime? ReceiveTime { get; set; }
}
