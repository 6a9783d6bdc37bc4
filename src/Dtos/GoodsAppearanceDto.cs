/*
 * Holds only the integer key of a goods appearance row.
 */
namespace Dtos;

public class GoodsAppearanceDto
{

    public int GoodsAppearanceId { get; set; }
}
