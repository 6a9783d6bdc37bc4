/*
 * Voucher movement entity keyed by its string MovementNumber.
 */
namespace Entities.Entities;

public class VoucherMovement
{
    public string MovementNumber { get; set; }
}
