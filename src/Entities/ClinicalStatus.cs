namespace Entities.Entities;

/// <summary>
/// The Guid key is found by convention; both timestamps are nullable.
/// </summary>
public class ClinicalStatus
{
    public Guid ClinicalStatusId { get; set; }

    public DateTime? ModifyTime { get; set; }

    public DateTime? ReceiveTime { get; set; }
}
