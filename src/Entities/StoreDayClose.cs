/*
 * Store day close entity keyed by Guid, with a ReceivedTime.
 */
namespace Entities.Entities;

public class StoreDayClose
{
    public Guid StoreDayCloseId { get; set; }

    public DateTime? ReceivedTime { get; set; }
}
