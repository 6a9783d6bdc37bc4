namespace Entities.Entities;

/// <summary>
/// Links a price list to one store. StoreId is required; EndDate is optional and date only.
/// </summary>
public class B2cpriceList
{
    public int B2cpriceListId { get; set; }

    public int PriceListId { get; set; }

    public int StoreId { get; set; }

    public DateOnly? EndDate { get; set; }
}
