/*
 * Holds an invoice's GUID key, optional received time, and nested lines.
 */
namespace Dtos;

public class InvoiceDto
{

    public Guid InvoiceId { get; set; }


    public DateTime? ReceivedTime { get; set; }


    public List<InvoiceDetailDto> InvoiceDetails { get; set; }
}
