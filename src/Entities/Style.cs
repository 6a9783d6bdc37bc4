/*
 * Style row of a product with a string key, a code, optional size, color and attribute ids and a
 * change time.
 */
namespace Entities.Entities;

public class Style
{
    public string StyleId { get; set; }

    public string ProductId { get; set; }

    public string Code { get; set; }

    public int? SizeId { get; set; }

    public int? ColorId { get; set; }

    public int? AttributeId { get; set; }

    public DateTime? ModifyTime { get; set; }
}
