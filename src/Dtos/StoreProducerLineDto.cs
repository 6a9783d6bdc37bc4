/*
 * Holds only the integer key of a store producer line row.
 */
namespace Dtos;

public class StoreProducerLineDto
{

    public int StoreProducerLineId { get; set; }
}
