/*
 * Entity row that holds only its integer key, ReturnProductReasonId.
 */
namespace Entities.Entities;

public class ReturnProductReason
{
    public int ReturnProductReasonId { get; set; }
}
