namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; ClinicalParameterId is found by convention.
/// </summary>
public class ClinicalParameter
{
    public int ClinicalParameterId { get; set; }
}
