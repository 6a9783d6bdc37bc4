namespace Dtos;

public class OrderDetailCustomizationDto
{

    public Guid OrderDetailCustomizationId { get; set; }
}
