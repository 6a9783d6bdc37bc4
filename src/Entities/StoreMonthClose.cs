/*
 * Store month close entity with transfer and received times.
 */
namespace Entities.Entities;

public class StoreMonthClose
{
    public Guid StoreMonthCloseId { get; set; }

    public DateTime? TransferTime { get; set; }

    public DateTime? ReceivedTime { get; set; }
}
