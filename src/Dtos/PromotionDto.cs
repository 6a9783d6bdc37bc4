/*
 * Carries a promotion's key and last update time with nested lists of its lines, stores and
 * exclusions.
 */
namespace Dtos;

public class PromotionDto
{

    public int PromotionId { get; set; }


    public DateTime? LastUpdateTime { get; set; }


    public List<PromotionDetailDto> PromotionDetails { get; set; }


    public List<PromotionStoreDto> PromotionStores { get; set; }


    public List<PromotionDetailsExcludedDto> PromotionDetailsExcludeds { get; set; }
}
