/*
 * Holds an invoice line's GUID key and its parent invoice's key.
 */
namespace Dtos;

public class InvoiceDetailDto
{

    public Guid InvoiceDetailId { get; set; }


    public Guid InvoiceId { get; set; }
}
