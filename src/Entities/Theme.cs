/*
 * Entity row that holds only its integer key, ThemeId.
 */
namespace Entities.Entities;

public class Theme
{
    public int ThemeId { get; set; }
}
