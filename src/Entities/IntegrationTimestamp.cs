namespace Entities.Entities;

/// <summary>
/// One row per Partner and EntityName, the composite key set in AppDbContext.
/// </summary>
public class IntegrationTimestamp
{
    public string Partner { get; set; }

    public string EntityName { get; set; }

    public DateTime Timestamp { get; set; }

    public int LastExecutionNumber { get; set; }

    public DateTime LastExecutionTime { get; set; }
}
