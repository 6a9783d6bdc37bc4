/*
 * Holds only the integer key of a producer row.
 */
namespace Dtos;

public class ProducerDto
{

    public int ProducerId { get; set; }
}
