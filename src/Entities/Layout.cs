namespace Entities.Entities;

/// <summary>
/// The int key is found by convention; LastUpdateTime is nullable.
/// </summary>
public class Layout
{
    public int LayoutId { get; set; }

    public DateTime? LastUpdateTime { get; set; }
}
