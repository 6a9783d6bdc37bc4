/*
 * Holds only the integer key of a fiscal expense type row.
 */
namespace Dtos;

public class FiscalExpenseTypeDto
{

    public int FiscalExpenseTypeId { get; set; }
}
