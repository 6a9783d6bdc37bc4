/*
 * Entity row that holds only its integer key, SaleTargetId.
 */
namespace Entities.Entities;

public class SaleTarget
{
    public int SaleTargetId { get; set; }
}
