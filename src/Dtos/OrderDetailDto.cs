/*
 * Carries one order line keyed by GUID: its order key, a decimal ordered quantity, optional modify
 * time, nested discount, customization and action lists, and a single glass record or null.
 */
namespace Dtos;

public class OrderDetailDto
{

    public Guid OrderDetailId { get; set; }


    public Guid OrderId { get; set; }


    public decimal OrderedQuantity { get; set; }


    public DateTime? ModifyTime { get; set; }


    public List<OrderDetailDiscountDto> OrderDetailDiscounts { get; set; }


    public List<OrderDetailCustomizationDto> OrderDetailCustomizations { get; set; }


    public List<OrderActionDetailDto> OrderActionDetails { get; set; }


    public OrderDetailGlassDto OrderDetailGlass { get; set; }
}
