namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; PriceListId is found by convention.
/// </summary>
public class PriceList
{
    public int PriceListId { get; set; }
}
