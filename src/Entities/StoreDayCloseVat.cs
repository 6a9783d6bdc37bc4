namespace Entities.Entities;

public class StoreDayCloseVat
{
    public Guid StoreDayCloseVatId { get; set; }
}
