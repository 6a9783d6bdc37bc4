/*
 * Holds one store's sync switches under its own key: a SyncIn-all flag, one SyncIn flag per area
 * such as products, price lists and promotions, and a SyncOut-all flag. Every flag is a
 * non-nullable bool, so a new instance starts with all of them false.
 */
namespace Dtos;

public class SyncStoreDto
{

    public int SyncStoreId { get; set; }


    public int StoreId { get; set; }


    public bool IsSyncInAllEnabled { get; set; }


    public bool IsSyncInExecuteUpdateCommandsEnabled { get; set; }


    public bool IsSyncInRegistryTablesEnabled { get; set; }


    public bool IsSyncInProductsEnabled { get; set; }


    public bool IsSyncInPriceListsEnabled { get; set; }


    public bool IsSyncInPromotionsEnabled { get; set; }


    public bool IsSyncInFidelityCardsEnabled { get; set; }


    public bool IsSyncInApplicationLogEnabled { get; set; }


    public bool IsSyncOutAllEnabled { get; set; }
}
