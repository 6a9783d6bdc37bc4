namespace Dtos;

/// <summary>
/// Identified by the date alone, matching Time, whose key is PkDate.
/// </summary>
public class TimeDto
{

    public DateTime PkDate { get; set; }
}
