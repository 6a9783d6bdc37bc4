/*
 * Holds a product's string id and code with a list of barcodes.
 */
namespace Dtos;

public class ProductMatchKeyDto
{

    public string ProductId { get; set; }


    public string Code { get; set; }


    public List<string> Barcodes { get; set; }
}
