/*
 * Entity row keyed by PromotionStoreId that ties one promotion to one store.
 */
namespace Entities.Entities;

public class PromotionStore
{
    public int PromotionStoreId { get; set; }

    public int PromotionId { get; set; }

    public int StoreId { get; set; }
}
