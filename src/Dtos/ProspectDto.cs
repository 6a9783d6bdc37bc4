/*
 * Holds only the GUID key of a prospect row, named ProspectsId.
 */
namespace Dtos;

public class ProspectDto
{

    public Guid ProspectsId { get; set; }
}
