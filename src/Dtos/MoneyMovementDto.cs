namespace Dtos;

public class MoneyMovementDto
{

    public Guid MoneyMovementId { get; set; }


    public DateTime? ReceiveTime { get; set; }
}
