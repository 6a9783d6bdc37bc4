namespace Dtos;

/// <summary>
/// Holds only the Theme key, an int like the entity's ThemeId.
/// </summary>
public class ThemeDto
{

    public int ThemeId { get; set; }
}
