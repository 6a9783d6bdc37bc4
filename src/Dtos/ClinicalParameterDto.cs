/*
 * Holds only the integer key of a clinical parameter row.
 */
namespace Dtos;

public class ClinicalParameterDto
{

    public int ClinicalParameterId { get; set; }
}
