namespace Dtos;

/// <summary>
/// Carries only the TableUpdate key; no other column crosses this boundary.
/// </summary>
public class TableUpdateDto
{

    public int TableUpdateId { get; set; }
}
