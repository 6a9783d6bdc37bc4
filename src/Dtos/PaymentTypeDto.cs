/*
 * Holds only the integer key of a payment type row.
 */
namespace Dtos;

public class PaymentTypeDto
{

    public int PaymentTypeId { get; set; }
}
