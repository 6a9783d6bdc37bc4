/*
 * Holds a product with a string key and code, an optional distribution cluster and creating
 * company, and a modify time.
 */
namespace Dtos;

public class ProductDto
{

    public string ProductId { get; set; }


    public string Code { get; set; }


    public int? DistributionStoreClusterId { get; set; }


    public int? CreateCompanyId { get; set; }


    public DateTime? ModifyTime { get; set; }
}
