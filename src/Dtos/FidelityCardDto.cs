/*
 * Holds a card keyed by its contact's GUID, its barcode, and nested movement and receipt lists.
 */
namespace Dtos;

public class FidelityCardDto
{

    public Guid ContactId { get; set; }


    public string CardBarcode { get; set; }


    public List<MovementDto> Movements { get; set; }


    public List<ReceiptDto> Receipts { get; set; }
}
