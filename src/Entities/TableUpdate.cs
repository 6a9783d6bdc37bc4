/*
 * Entity row that holds only its integer key, TableUpdateId.
 */
namespace Entities.Entities;

public class TableUpdate
{
    public int TableUpdateId { get; set; }
}
