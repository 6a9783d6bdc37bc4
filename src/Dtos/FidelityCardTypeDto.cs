/*
 * Holds only the integer key of a fidelity card type row.
 */
namespace Dtos;

public class FidelityCardTypeDto
{

    public int FidelityCardTypeId { get; set; }
}
