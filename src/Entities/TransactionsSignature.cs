/*
 * Entity row that holds only its integer key, TransactionSignatureId.
 */
namespace Entities.Entities;

public class TransactionsSignature
{
    public int TransactionSignatureId { get; set; }
}
