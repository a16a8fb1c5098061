using System.Collections.Generic;
using Base;
using Maths.Vectors;
using Physics;
using Steering;
using Steering.Behaviours;
using Transform;
using Xunit;

namespace Tests
{
    public class SteeringTests
    {
        /// <summary>
        /// Builds an agent capped at speed 2. The expected forces in these tests are worked out
        /// from that cap.
        /// </summary>
        static Entity Agent(double x, double y, double agility)
        {
            Entity e = new Entity();
            PhysicsComponent p = new PhysicsComponent(e.Id, 0.3, 0.3, 0.3, 1000);
            p.MaxSpeed = 2;
            e.add_component("Transform", new TransformComponent(e.Id, new Vector(x, y, 0)));
            e.add_component("Physics", p);
            e.add_component("Steering", new SteeringComponent(agility));
            return e;
        }

        [Fact]
        public void Update_adds_the_weighted_average_of_the_behaviours_times_the_agility()
        {
            Entity owner = Agent(0, 0, 0.5);
            Entity target = Agent(3, 4, 1);
            List<Entity> all = new List<Entity> { owner, target };
            SteeringComponent s = (SteeringComponent)owner.Components["Steering"];
            // Targets are set under the same key the behaviour was added under.
            s.add_behaviour("Seek", new Seek(2));
            s.set_target("Seek", target);
            s.add_behaviour("Flee", new Flee(1));
            s.set_target("Flee", target);
            s.add_behaviour("Seperation", new Separation(0.5f));
            // Both lists include the owner itself as well as the target.
            s.add_targets("Seperation", all);
            s.add_behaviour("Cohesion", new Cohesion(0.4f));
            s.add_targets("Cohesion", all);
            SteeringSystem system = new SteeringSystem();
            system.EntitiesToUpdate.Add(owner);

            // One step of 0.01.
            system.update(0.01);

            // Toward the target at full speed 2 is (1.2, 1.6): Seek 2 * (1.2, 1.6), Flee
            // -(1.2, 1.6), Separation 0.5 * -(1.2, 1.6) / 5 and Cohesion 0.4 * (1.2, 1.6) / 5, so
            // (1.2, 1.6) * (2 - 1 - 0.1 + 0.08) / 3.9 * 0.5.
            double scale = (2 - 1 - 0.1 + 0.4f * 0.2) / (2 + 1 + 0.5 + 0.4f) * 0.5;
            Vector forces = ((PhysicsComponent)owner.Components["Physics"]).Forces;
            Assert.Equal(1.2 * scale, forces.X, 6);
            Assert.Equal(1.6 * scale, forces.Y, 6);
            // The system keeps the same sum on the steering component that it adds to the physics
            // forces.
            Assert.Equal(forces, s.Forces);
        }

        [Fact]
        public void Seek_heads_for_one_target_or_for_the_centroid_of_several()
        {
            Entity owner = Agent(0, 0, 1);
            Seek seek = new Seek(1);
            // With one target at distance 4, full speed 2 gives (0, 2).
            seek.Targets.Add(Agent(0, 4, 1));
            Vector one = seek.compute(owner);
            Assert.Equal(0, one.X, 9);
            Assert.Equal(2, one.Y, 9);

            // The centroid of (0, 4) and (6, 4) is (3, 4), at distance 5, so speed 2 gives (1.2,
            // 1.6).
            seek.Targets.Add(Agent(6, 4, 1));
            Vector centroid = seek.compute(owner);
            Assert.Equal(1.2, centroid.X, 9);
            Assert.Equal(1.6, centroid.Y, 9);
        }

        [Fact]
        public void With_no_targets_Seek_and_Flee_take_the_origin()
        {
            Entity owner = Agent(3, 4, 1);
            // From (3, 4), the origin lies at distance 5: Seek gives -(3, 4) / 5 * 2 = (-1.2,
            // -1.6), and Flee gives the opposite.
            Vector seek = new Seek(1).compute(owner);
            Assert.Equal(-1.2, seek.X, 9);
            Assert.Equal(-1.6, seek.Y, 9);
            Vector flee = new Flee(1).compute(owner);
            Assert.Equal(1.2, flee.X, 9);
            Assert.Equal(1.6, flee.Y, 9);
        }

        [Fact]
        public void Update_adds_no_force_without_behaviours_and_reports_a_missing_component()
        {
            Entity idle = Agent(0, 0, 1);
            SteeringSystem system = new SteeringSystem();
            system.EntitiesToUpdate.Add(idle);
            system.update(0.01);
            // With no behaviours, the forces stay the zero vector.
            Assert.Equal(new Vector(), ((PhysicsComponent)idle.Components["Physics"]).Forces);

            Entity bodiless = new Entity();
            bodiless.add_component("Steering", new SteeringComponent());
            // This entity has no Transform or Physics, so looking either one up throws. Put first,
            // it is updated before the idle agent.
            system.EntitiesToUpdate.Insert(0, bodiless);
            Assert.Throws<KeyNotFoundException>(() => system.update(0.01));
        }
    }
}
