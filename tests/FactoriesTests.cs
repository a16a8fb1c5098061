using System.IO;
using Base;
using Factories;
using Maths.Vectors;
using Transform;
using Xunit;

namespace Tests
{
    public class FactoriesTests
    {
        [Fact]
        public void Template_overloads_build_the_known_components_in_any_case()
        {
            File.WriteAllText("FactoryTemplate.xml", "<Template>\n  <Component />\n  <Component type=\"TRANSFORM\" />\n  <Component type=\"Weapon\" />\n  <Component type=\"physics\" />\n  <Component type=\"Steering\" />\n</Template>\n");
            Vector position = new Vector(1, 2, 3);

            Entity plain = EntityFactory.create_entity_FromTemplate("FactoryTemplate.xml");
            Entity placed = EntityFactory.create_entity_FromTemplate("FactoryTemplate.xml", position);
            Entity randomized = EntityFactory.create_RandomizedEntity_FromTemplate("FactoryTemplate.xml", position);

            foreach (Entity e in new[] { plain, placed, randomized })
                Assert.Equal(new[] { "Transform", "Physics", "Steering" }, e.Components.Keys);
            Assert.Equal(new Vector(), ((TransformComponent)plain.Components["Transform"]).Position);
            Assert.Equal(position, ((TransformComponent)placed.Components["Transform"]).Position);
            Assert.Equal(position, ((TransformComponent)randomized.Components["Transform"]).Position);
            Assert.Equal(placed.Id, placed.Components["Physics"].Owner);
        }

        [Fact]
        public void A_missing_template_or_one_without_components_gives_an_empty_entity()
        {
            File.WriteAllText("EmptyTemplate.xml", "<Template>\n  <Other />\n</Template>\n");
            foreach (string source in new[] { "Missing.xml", "EmptyTemplate.xml" })
            {
                Assert.Empty(EntityFactory.create_entity_FromTemplate(source).Components);
                Assert.Empty(EntityFactory.create_entity_FromTemplate(source, new Vector()).Components);
                Assert.Empty(EntityFactory.create_RandomizedEntity_FromTemplate(source, new Vector()).Components);
            }
        }
    }
}
