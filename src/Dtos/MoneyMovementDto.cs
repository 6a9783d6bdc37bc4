/*
 * Holds a GUID key, an optional store day close key, and receive time.
 */
namespace Dtos;

public class MoneyMovementDto
{

    public Guid MoneyMovementId { get; set; }


    public Guid? StoreDayCloseId { get; set; }


    public DateTime? ReceiveTime { get; set; }
}
