/*
 * Voucher entity keyed by its string VoucherCode.
 */
namespace Entities.Entities;

public class Voucher
{
    public string VoucherCode { get; set; }
}
