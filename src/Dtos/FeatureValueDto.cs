/*
 * Transfer shape for one feature value, identified by a Guid and tied to its feature through
 * FeatureId.
 */
using System;

namespace Dtos;

public class FeatureValueDto
{

    public Guid FeatureValueId { get; set; }

    public int FeatureId { get; set; }


    public string Value { get; set; }
}
