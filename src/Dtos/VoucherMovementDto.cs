namespace Dtos;

/// <summary>
/// MovementNumber is a string and is the key of VoucherMovement.
/// </summary>
public class VoucherMovementDto
{

    public string MovementNumber { get; set; }
}
