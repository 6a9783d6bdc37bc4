namespace Entities.Entities;

/// <summary>
/// The key PriceListDetailId is set in AppDbContext. ProductId is a string, matching the key of
/// Product.
/// </summary>
public class PriceListsDetail
{
    public int PriceListDetailId { get; set; }

    public int PriceListId { get; set; }

    public string ProductId { get; set; }

    public DateTime? ModifyTime { get; set; }
}
