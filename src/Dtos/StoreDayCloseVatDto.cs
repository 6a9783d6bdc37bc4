/*
 * Holds a VAT row's GUID key and its parent day close's key.
 */
namespace Dtos;

public class StoreDayCloseVatDto
{

    public Guid StoreDayCloseVatId { get; set; }


    public Guid StoreDayCloseId { get; set; }
}
