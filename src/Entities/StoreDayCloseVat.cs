/*
 * VAT row of a store day close, linked to it by StoreDayCloseId.
 */
namespace Entities.Entities;

public class StoreDayCloseVat
{
    public Guid StoreDayCloseVatId { get; set; }

    public Guid StoreDayCloseId { get; set; }
}
