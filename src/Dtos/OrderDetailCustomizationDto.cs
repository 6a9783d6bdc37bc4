/*
 * Holds a customization's GUID key and its order detail's key.
 */
namespace Dtos;

public class OrderDetailCustomizationDto
{

    public Guid OrderDetailCustomizationId { get; set; }


    public Guid OrderDetailId { get; set; }
}
