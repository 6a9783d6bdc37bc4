/*
 * Entity row that holds only its integer key, PromotionTypeId.
 */
namespace Entities.Entities;

public class PromotionType
{
    public int PromotionTypeId { get; set; }
}
