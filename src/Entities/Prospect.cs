/*
 * Entity row that holds only its Guid key, ProspectsId.
 */
namespace Entities.Entities;

public class Prospect
{
    public Guid ProspectsId { get; set; }
}
