using Base;
using Maths.Vectors;
using Physics;
using Transform;
using Xunit;

namespace Tests
{
    public class PhysicsTests
    {
        static Entity Body(PhysicsSystem system, Vector position, Vector velocity, double width, double density)
        {
            Entity e = new Entity();
            PhysicsComponent p = new PhysicsComponent(e.Id, width, width, width, density);
            p.Velocity = velocity;
            e.add_component("Transform", new TransformComponent(e.Id, position));
            e.add_component("Physics", p);
            system.EntitiesToUpdate.Add(e);
            return e;
        }

        static void AssertVector(double x, double y, double z, Vector v)
        {
            Assert.Equal(x, v.X, 9);
            Assert.Equal(y, v.Y, 9);
            Assert.Equal(z, v.Z, 9);
        }

        [Fact]
        public void Update_applies_gravity_drag_and_buoyancy_for_one_step()
        {
            PhysicsSystem system = new PhysicsSystem();
            PhysicsEffects_Factory factory = new PhysicsEffects_Factory();
            foreach (string name in new[] { "Gravity", "Drag", "Buoyancy" })
                system.EffectsManager.Effects.Add(name, factory.Create_Effect(name));
            Entity e = Body(system, new Vector(1, 1, 0), new Vector(1, 0, 0), 1, 500);
            PhysicsComponent p = (PhysicsComponent)e.Components["Physics"];
            p.add_effect("Gravity");
            p.add_effect("Drag");
            p.add_effect("Buoyancy");

            // Gravity 500 * 9.80665 down the y axis, buoyancy 1000 * 9.80665 against it, drag
            // 0.5 * 1000 * 1 * 1 * 1 against the velocity: F = (-500, -4903.325), a = F / 500.
            AssertVector(-500, -4903.325, 0, system.sum_Forces(p));
            system.update(0.1);

            AssertVector(-1, -9.80665, 0, p.Accelleration);
            AssertVector(0.9, -0.980665, 0, p.Velocity);
            AssertVector(1.09, 0.9019335, 0, ((TransformComponent)e.Components["Transform"]).Position);
            AssertVector(0, 0, 0, p.Forces);
        }

        [Fact]
        public void Wrap_sends_a_position_past_each_edge_to_the_opposite_one()
        {
            PhysicsSystem system = new PhysicsSystem();
            AssertVector(0, 1, 0, system.wrap(new Vector(5.3, 1, 0)));
            AssertVector(5.2, 1, 0, system.wrap(new Vector(-0.1, 1, 0)));
            AssertVector(1, 0, 0, system.wrap(new Vector(1, 5.6, 0)));
            AssertVector(1, 5.5, 0, system.wrap(new Vector(1, -0.1, 0)));
            AssertVector(1, 1, 0, system.wrap(new Vector(1, 1, 0)));
        }

        [Fact]
        public void CheckForCollision_bounces_overlapping_bodies_and_leaves_others()
        {
            PhysicsSystem system = new PhysicsSystem();
            Entity a = Body(system, new Vector(0, 0, 0), new Vector(1, 0, 0), 1, 1000);
            Entity b = Body(system, new Vector(0.6, 0, 0), new Vector(-2, 0, 0), 1, 1000);
            Entity c = Body(system, new Vector(3, 0, 0), new Vector(0, 1, 0), 1, 1000);
            // e runs into two bodies at once.
            Entity e = Body(system, new Vector(10, 0, 0), new Vector(1, 0, 0), 1, 1000);
            Body(system, new Vector(10.5, 0.2, 0), new Vector(), 1, 1000);
            Body(system, new Vector(10.5, -0.2, 0), new Vector(), 1, 1000);

            system.checkForCollision();
            // Still overlapping on the next pass, nothing turns back toward the other.
            system.checkForCollision();

            AssertVector(-0.8, 0, 0, ((PhysicsComponent)a.Components["Physics"]).Velocity);
            AssertVector(1.6, 0, 0, ((PhysicsComponent)b.Components["Physics"]).Velocity);
            AssertVector(0, 1, 0, ((PhysicsComponent)c.Components["Physics"]).Velocity);
            AssertVector(-0.8, 0, 0, ((PhysicsComponent)e.Components["Physics"]).Velocity);
            // The overlap 1 - 0.6 = 0.4, pointing toward the other body.
            AssertVector(0.4, 0, 0, ((PhysicsComponent)a.Components["Physics"]).PenetrationVector);
            AssertVector(-0.4, 0, 0, ((PhysicsComponent)b.Components["Physics"]).PenetrationVector);
            AssertVector(0, 0, 0, ((PhysicsComponent)c.Components["Physics"]).PenetrationVector);
        }

        [Fact]
        public void A_template_builds_a_component_within_its_ranges()
        {
            PhysicsComponent_Template template = new PhysicsComponent_Template();
            template.MinDensity = 900;
            template.MaxDensity = 1100;
            template.MaxSpeed = 3;
            template.EffectsToApply = new System.Collections.Generic.List<string> { "Gravity", "Drag" };

            PhysicsComponent p = template.create_ComponentFromTemplate();

            Assert.InRange(p.Density, 900, 1099);
            Assert.InRange(p.MaxSpeed, 0.0000001, 2.99001);
            Assert.Equal(new[] { "Gravity", "Drag" }, p.EffectsToApply);
        }
    }
}
