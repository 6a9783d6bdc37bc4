namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CompanyTypeId is found by convention.
/// </summary>
public class CompanyType
{
    public int CompanyTypeId { get; set; }
}
