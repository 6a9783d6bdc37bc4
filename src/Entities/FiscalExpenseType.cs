namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; FiscalExpenseTypeId is found by convention.
/// </summary>
public class FiscalExpenseType
{
    public int FiscalExpenseTypeId { get; set; }
}
