/*
 * Holds a month close's GUID key with transfer and received times.
 */
namespace Dtos;

public class StoreMonthCloseDto
{

    public Guid StoreMonthCloseId { get; set; }


    public DateTime? TransferTime { get; set; }


    public DateTime? ReceivedTime { get; set; }
}
