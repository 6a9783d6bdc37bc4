/*
 * Holds a license key with its required store id and cash register number.
 */
namespace Dtos;

public class LicenseDto
{

    public int LicenseId { get; set; }


    public int StoreId { get; set; }


    public int CashRegister { get; set; }
}
