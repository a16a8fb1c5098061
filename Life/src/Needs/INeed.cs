/*
 * Need contract; in Lust and Nutrient, setting IsSatisfied switches VariationRate between
 * IncreaseRate and negated DecreaseRate.
 */
namespace Life.Needs
{
    public interface INeed
    {
        float Current { get; set; }
        float Min { get; set; }
        float Max { get; set; }
        bool IsSatisfied { get; set; }
        float IncreaseRate { get; set; }
        float DecreaseRate { get; set; }
        float VariationRate { get; set; }
        float MinThreshold { get; set; }
        float MaxThreshold { get; set; }
    }
}
