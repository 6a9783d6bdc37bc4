namespace Dtos;

/// <summary>
/// Holds only the VoucherGenerator key; no other column is carried.
/// </summary>
public class VoucherGeneratorDto
{

    public int VoucherGeneratorId { get; set; }
}
