/*
 * Holds a country's integer key and a string LanguageId, the same key type LanguageDto uses.
 */
namespace Dtos;

public class CountryDto
{

    public int CountryId { get; set; }


    public string LanguageId { get; set; }
}
