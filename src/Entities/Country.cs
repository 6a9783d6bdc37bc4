namespace Entities.Entities;

/// <summary>
/// LanguageId is a string, matching the string key of Language.
/// </summary>
public class Country
{
    public int CountryId { get; set; }

    public string LanguageId { get; set; }
}
