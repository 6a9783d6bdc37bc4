/*
 * Holds only the GUID key of a prescriber row.
 */
namespace Dtos;

public class PrescriberDto
{

    public Guid PrescriberId { get; set; }
}
