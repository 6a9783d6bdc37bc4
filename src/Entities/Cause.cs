namespace Entities.Entities;

/// <summary>
/// The flags are non-nullable, so every row carries a value. WarehouseTypeId and CauseGroupId are
/// plain nullable ids with no navigation.
/// </summary>
public class Cause
{
    public int CauseId { get; set; }

    public string Name { get; set; }

    public int CauseSign { get; set; }

    public int? CauseGroupId { get; set; }

    public bool IsSystemReserved { get; set; }

    public string RelatedEntityFilter { get; set; }

    public bool IsManualMovementAllowed { get; set; }

    public string RelatedEntityType { get; set; }

    public string ExternalCode { get; set; }

    public bool IsEnabled { get; set; }

    public int? WarehouseTypeId { get; set; }

    public bool IsAuthorizationRequired { get; set; }
}
