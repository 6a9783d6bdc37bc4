namespace Dtos;

/// <summary>
/// Holds only the Vat key; no other column is carried.
/// </summary>
public class VatDto
{

    public int VatId { get; set; }
}
