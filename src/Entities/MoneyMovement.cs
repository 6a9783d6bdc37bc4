namespace Entities.Entities;

public class MoneyMovement
{
    public Guid MoneyMovementId { get; set; }

    public DateTime? ReceiveTime { get; set; }
}
