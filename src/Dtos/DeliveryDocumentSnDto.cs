/*
 * Holds a GUID key and the optional key of its delivery document line.
 */
namespace Dtos;

public class DeliveryDocumentSnDto
{

    public Guid DeliveryDocumentSnid { get; set; }


    public Guid? DeliveryDocumentDetailsId { get; set; }
}
