/*
 * Carries a day close keyed by GUID with a received time and nested VAT and money movement rows.
 */
namespace Dtos;

public class StoreDayCloseDto
{

    public Guid StoreDayCloseId { get; set; }


    public DateTime? ReceivedTime { get; set; }


    public List<StoreDayCloseVatDto> StoreDayCloseVats { get; set; }


    public List<MoneyMovementDto> MoneyMovements { get; set; }
}
