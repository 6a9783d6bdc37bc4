namespace Entities.Entities;

/// <summary>
/// Only the key is mapped; CompanyId is found by convention.
/// </summary>
public class Company
{
    public int CompanyId { get; set; }
}
