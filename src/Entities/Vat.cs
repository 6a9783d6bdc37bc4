/*
 * Entity row that holds only its integer key, VatId.
 */
namespace Entities.Entities;

public class Vat
{
    public int VatId { get; set; }
}
