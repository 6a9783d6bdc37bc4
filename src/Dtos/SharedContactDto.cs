/*
 * Links an optional contact GUID to a store, with a share time.
 */
namespace Dtos;

public class SharedContactDto
{

    public int SharedContactId { get; set; }


    public Guid? ContactId { get; set; }


    public int StoreId { get; set; }


    public DateTime? ShareTime { get; set; }
}
