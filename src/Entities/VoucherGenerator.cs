/*
 * Entity row that holds only its integer key, VoucherGeneratorId.
 */
namespace Entities.Entities;

public class VoucherGenerator
{
    public int VoucherGeneratorId { get; set; }
}
