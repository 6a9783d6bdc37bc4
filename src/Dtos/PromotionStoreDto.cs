/*
 * Holds a key linking one promotion to one store id.
 */
namespace Dtos;

public class PromotionStoreDto
{

    public int PromotionStoreId { get; set; }


    public int PromotionId { get; set; }


    public int StoreId { get; set; }
}
