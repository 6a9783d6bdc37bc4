/*
 * Entity row keyed only by the Guid ContactId.
 */
namespace Entities.Entities;

public class WorkPreparedContact
{
    public Guid ContactId { get; set; }
}
