/*
 * Holds only the integer key of a producer line row.
 */
namespace Dtos;

public class ProducerLineDto
{

    public int ProducerLineId { get; set; }
}
