namespace Dtos;

/// <summary>
/// TransactionSignatureId is the key AppDbContext sets for TransactionsSignature.
/// </summary>
public class TransactionsSignatureDto
{

    public int TransactionSignatureId { get; set; }
}
