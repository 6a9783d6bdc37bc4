namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; PosPaymentTypeId is found by convention.
/// </summary>
public class PosPaymentType
{
    public int PosPaymentTypeId { get; set; }
}
