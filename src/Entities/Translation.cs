/*
 * Translated text: a Name for a Key within a Category, in one LanguageId.
 */
namespace Entities.Entities;

public class Translation
{
    public int TranslationId { get; set; }

    public string Category { get; set; }

    public string Key { get; set; }

    public string LanguageId { get; set; }

    public string Name { get; set; }
}
