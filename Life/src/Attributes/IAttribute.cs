/*
 * Numeric attribute contract; LifeComponent adds VariationRate to Current on every update.
 */
using System.Collections.Generic;

namespace Life.Attributes
{
    public interface IAttribute
    {
        float Current { get; set; }
        float Min { get; set; }
        float Max { get; set; }
        float VariationRate { get; set; }
        List<float> ThreshHolds { get; set; }
    }
}
