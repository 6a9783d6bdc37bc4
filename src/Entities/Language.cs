namespace Entities.Entities;

/// <summary>
/// The string key is found by convention; Country and TranslationDto refer to it by LanguageId.
/// </summary>
public class Language
{
    public string LanguageId { get; set; }
}
