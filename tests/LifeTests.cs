using System.Collections.Generic;
using Life;
using Life.Attributes;
using Life.Needs;
using Xunit;

namespace Tests
{
    public class LifeTests
    {
        [Fact]
        public void Update_steps_each_need_and_attribute_by_its_rate_and_age_clamps()
        {
            LifeComponent life = new LifeComponent();
            Health health = new Health(100, 0, 100, -1, null);
            Age age = new Age(99, 0, 100, 1, null);
            Nutrient nutrient = new Nutrient(0, 0, 100, 5, 5, 25, 75);
            life.add_attribute(health);
            life.add_attribute(age);
            life.add_need(nutrient);
            LifeSystem system = new LifeSystem();
            system.add_component(life);

            system.update();
            Assert.Equal(99, health.Current);
            Assert.Equal(100, age.Current);
            Assert.Equal(5, nutrient.Current);

            system.update();
            Assert.Equal(100, age.Current);
            age.Current = -3;
            Assert.Equal(0, age.Current);
        }

        [Fact]
        public void Nutrient_clamps_raises_its_events_and_turns_round_when_satisfied()
        {
            Nutrient nutrient = new Nutrient(70, 0, 100, 20, 30, 25, 75);
            List<string> events = new List<string>();
            nutrient.NutrientMaxThresholdReached += a => events.Add("max threshold " + a.Value);
            nutrient.NutrientMaxReached += a => events.Add("max " + a.Value);
            nutrient.NutrientMinThresholdReached += a => events.Add("min threshold " + a.Value);
            nutrient.NutrientMinReached += a => events.Add("min " + a.Value);

            nutrient.Current += nutrient.VariationRate;
            nutrient.Current += nutrient.VariationRate;
            Assert.Equal(100, nutrient.Current);
            Assert.Equal(new[] { "max threshold 90", "max 100", "max threshold 100" }, events);

            events.Clear();
            nutrient.IsSatisfied = true;
            Assert.Equal(-30, nutrient.VariationRate);
            for (int i = 0; i < 4; i++)
                nutrient.Current += nutrient.VariationRate;
            Assert.Equal(0, nutrient.Current);
            Assert.Equal(new[] { "min threshold 10", "min 0", "min threshold 0" }, events);

            nutrient.IsSatisfied = false;
            Assert.Equal(20, nutrient.VariationRate);
        }
    }
}
