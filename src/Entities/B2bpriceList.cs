namespace Entities.Entities;

/// <summary>
/// Both company ids are nullable; EndDate is date only, with no time of day.
/// </summary>
public class B2bpriceList
{
    public int B2bpriceListId { get; set; }

    public int PriceListId { get; set; }

    public int? SourceCompanyId { get; set; }

    public int? DestinationCompanyId { get; set; }

    public DateOnly? EndDate { get; set; }
}
