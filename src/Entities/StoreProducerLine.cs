/*
 * Entity row that holds only its integer key, StoreProducerLineId.
 */
namespace Entities.Entities;

public class StoreProducerLine
{
    public int StoreProducerLineId { get; set; }
}
