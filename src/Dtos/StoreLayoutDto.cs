/*
 * Links one layout to one store under its own integer key.
 */
namespace Dtos;

public class StoreLayoutDto
{

    public int StoreLayoutId { get; set; }


    public int LayoutId { get; set; }


    public int StoreId { get; set; }
}
