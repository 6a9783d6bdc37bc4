/*
 * Plain transfer shape for a feature: its integer id, name and description.
 */
namespace Dtos;

public class FeatureDto
{

    public int FeatureId { get; set; }


    public string Name { get; set; }


    public string Description { get; set; }
}
