namespace Dtos;

public class OrderActionDto
{

    public Guid OrderActionId { get; set; }
}
