/*
 * Holds only the integer key of a customs code row.
 */
namespace Dtos;

public class CustomsCodeDto
{

    public int CustomsCodeId { get; set; }
}
