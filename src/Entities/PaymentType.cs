namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; PaymentTypeId is found by convention.
/// </summary>
public class PaymentType
{
    public int PaymentTypeId { get; set; }
}
