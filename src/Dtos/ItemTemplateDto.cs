/*
 * Holds an item template's integer key and optional modify time.
 */
namespace Dtos;

public class ItemTemplateDto
{

    public int ItemTemplateId { get; set; }


    /// <summary>
    /// Holds only the integer key of an item template row type.
    /// </summary>
    public DateTime? ModifyTime { get; set; }
}
