/*
 * Link row that assigns one layout to one store.
 */
namespace Entities.Entities;

public class StoreLayout
{
    public int StoreLayoutId { get; set; }

    public int LayoutId { get; set; }

    public int StoreId { get; set; }
}
