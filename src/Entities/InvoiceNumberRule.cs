namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; InvoiceNumberRuleId is found by convention.
/// </summary>
public class InvoiceNumberRule
{
    public int InvoiceNumberRuleId { get; set; }
}
