/*
 * Holds only the integer key of a producer type row.
 */
namespace Dtos;

public class ProducerTypeDto
{

    public int ProducerTypeId { get; set; }
}
