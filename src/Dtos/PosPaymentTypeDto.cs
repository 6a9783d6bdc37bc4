/*
 * Holds only the integer key of a POS payment type row.
 */
namespace Dtos;

public class PosPaymentTypeDto
{

    public int PosPaymentTypeId { get; set; }
}
