namespace Dtos;

/// <summary>
/// Vouchers are identified by code, the string key of Voucher.
/// </summary>
public class VoucherDto
{

    public string VoucherCode { get; set; }
}
