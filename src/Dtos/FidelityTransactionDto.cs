/*
 * Holds a transaction's GUID key and an optional transfer time.
 */
namespace Dtos;

public class FidelityTransactionDto
{

    public Guid TransactionId { get; set; }


    public DateTime? TransferTime { get; set; }
}
