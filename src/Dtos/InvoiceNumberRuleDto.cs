/*
 * Holds only the integer key of an invoice number rule row.
 */
namespace Dtos;

public class InvoiceNumberRuleDto
{

    public int InvoiceNumberRuleId { get; set; }
}
