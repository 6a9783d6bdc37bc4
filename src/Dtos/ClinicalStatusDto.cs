/*
 * Holds a GUID key with optional modify and receive times.
 */
namespace Dtos;

public class ClinicalStatusDto
{

    public Guid ClinicalStatusId { get; set; }


    public DateTime? ModifyTime { get; set; }


    public DateTime? ReceiveTime { get; set; }
}
