/*
 * Holds only the key of a language, which is a string.
 */
namespace Dtos;

public class LanguageDto
{

    public string LanguageId { get; set; }
}
