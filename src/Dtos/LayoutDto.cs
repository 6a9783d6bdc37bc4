/*
 * Holds a layout's integer key and optional last update time.
 */
namespace Dtos;

public class LayoutDto
{

    public int LayoutId { get; set; }


    public DateTime? LastUpdateTime { get; set; }
}
