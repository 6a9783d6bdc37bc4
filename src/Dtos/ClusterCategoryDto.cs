/*
 * Holds a cluster category's integer key and its text code.
 */
namespace Dtos;

public class ClusterCategoryDto
{

    public int ClusterCategoryId { get; set; }


    public string Code { get; set; }
}
