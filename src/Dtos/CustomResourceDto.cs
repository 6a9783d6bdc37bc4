/*
 * Holds only the integer key of a custom resource row.
 */
namespace Dtos;

public class CustomResourceDto
{

    public int CustomResourceId { get; set; }
}
