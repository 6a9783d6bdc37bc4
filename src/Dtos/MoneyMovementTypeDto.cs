/*
 * Holds only the integer key of a money movement type row.
 */
namespace Dtos;

public class MoneyMovementTypeDto
{

    public int MoneyMovementTypeId { get; set; }
}
