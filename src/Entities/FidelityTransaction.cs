namespace Entities.Entities;

/// <summary>
/// The key TransactionId lacks the type name, so it is set in AppDbContext.
/// </summary>
public class FidelityTransaction
{
    public Guid TransactionId { get; set; }

    public DateTime? TransferTime { get; set; }
}
