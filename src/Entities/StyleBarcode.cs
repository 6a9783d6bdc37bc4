/*
 * Barcode row linked to a style by its string StyleId.
 */
namespace Entities.Entities;

public class StyleBarcode
{
    public int StyleBarcodeId { get; set; }

    public string StyleId { get; set; }

    public string Barcode { get; set; }
}
