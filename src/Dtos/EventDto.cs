/*
 * Plain transfer shape for an event: its integer id, name and description.
 */
namespace Dtos;

public class EventDto
{

    public int EventId { get; set; }


    public string Name { get; set; }


    public string Description { get; set; }
}
