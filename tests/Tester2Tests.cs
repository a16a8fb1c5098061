/*
 * Exercises the Tester2 form through reflection: StoppedTester2 halts its two timers on
 * construction, and each test then drives button handlers and timer handlers by hand. Private
 * fields are read by name, so renaming a field or handler in Tester2 breaks these tests at run
 * time, not at compile time. Serialization tests read the XML files the buttons write, relative to
 * the current directory, and compare them with the live entities. The physics tests rebuild one
 * integration step by hand, and they check that a tick which cannot get the physics system's lock
 * is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Base;
using Factories;
using Life;
using Maths.Vectors;
using Physics;
using Steering;
using Steering.Behaviours;
using TestForms;
using Tools.Serialization;
using Transform;
using Xunit;

namespace Tests
{
    public class Tester2Tests
    {
        /// <summary>
        /// Tester2 as Program starts it, with its timers stopped so that each test ticks it by hand.
        /// </summary>
        class StoppedTester2 : Tester2
        {
            public StoppedTester2()
            {
                stop();
            }

            /// <summary>
            /// Looks the field up on typeof(Tester2), not GetType(), because reflection on the
            /// derived type does not return a base class's private fields. A wrong name gives a
            /// null FieldInfo and a NullReferenceException, and a wrong T gives an
            /// InvalidCastException.
            /// </summary>
            public T field<T>(string name)
            {
                return (T)typeof(Tester2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            }

            public void call(string name)
            {
                // The two nulls stand for the sender and event arguments that event-handler-shaped
                // methods take. An exception thrown inside the handler reaches the test wrapped in
                // a TargetInvocationException.
                typeof(Tester2).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { null, null });
            }

            // Waits until a tick that was running when the timers stopped has ended.
            public void stop()
            {
                // Both timers must stop before sampling, otherwise the counter could keep changing
                // and the loop would not end.
                field<System.Timers.Timer>("_physicsTimer").Stop();
                field<System.Timers.Timer>("_lifeTimer").Stop();
                int updates;
                // Reads _physicsUpdates, sleeps 300 ms, then compares. The loop ends only when a
                // full sleep passes with no change, so a tick that is still running and later
                // raises the counter forces another round. Only physics ticks are seen this way,
                // through that counter.
                do
                {
                    updates = field<int>("_physicsUpdates");
                    Thread.Sleep(300);
                } while (updates != field<int>("_physicsUpdates"));
            }

            public void paint(Graphics g)
            {
                // Uses the client rectangle as the clip area, so the paint code sees the whole
                // form as invalid while drawing into a Graphics that the caller supplies.
                OnPaint(new PaintEventArgs(g, ClientRectangle));
            }
        }

        static T Read<T>(string path)
        {
            // Paths are relative, so files are read from the test run's working directory, where
            // the form also writes them.
            using (XmlReader reader = XmlReader.Create(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        [Fact]
        public void Button3_writes_entities_and_dictionary_that_read_back_whole()
        {
            using (StoppedTester2 form = new StoppedTester2())
            {
                form.call("button3_Click");
                // Runs stop() again after the click, so no tick moves an entity between the file
                // being written and the positions being compared.
                form.stop();

                List<Entity> entities = form.field<List<Entity>>("_entities");
                List<Entity> read = Read<List<Entity>>("test_entityList.xml");
                Assert.Equal(entities.Count, read.Count);
                // Compares by index, so the file must keep the list's order. Components.Keys and
                // Behaviours.Keys are compared as sequences, so their order counts as well.
                for (int i = 0; i < entities.Count; i++)
                {
                    Assert.Equal(entities[i].Id, read[i].Id);
                    Assert.Equal(entities[i].Components.Keys, read[i].Components.Keys);
                    SteeringComponent written = (SteeringComponent)entities[i].Components["Steering"];
                    SteeringComponent back = (SteeringComponent)read[i].Components["Steering"];
                    Assert.Equal(written.Behaviours.Keys, back.Behaviours.Keys);
                    foreach (string behaviour in written.Behaviours.Keys)
                    {
                        // Behaviours are checked only by runtime type and Weight, not by any other
                        // settings they hold.
                        Assert.IsType(written.Behaviours[behaviour].GetType(), back.Behaviours[behaviour]);
                        Assert.Equal(written.Behaviours[behaviour].Weight, back.Behaviours[behaviour].Weight);
                    }
                    Assert.Equal(((TransformComponent)entities[i].Components["Transform"]).Position, ((TransformComponent)read[i].Components["Transform"]).Position);
                }

                TestClass dictionary = Read<TestClass>("test_dico.xml");
                Assert.Equal(20, dictionary.Liste.Count);
                Assert.Equal(4, dictionary.Liste["Seek19"].Liste.Count);
            }
        }

        [Fact]
        public void Button4_builds_from_the_shipped_template_and_writes_its_size()
        {
            using (StoppedTester2 form = new StoppedTester2())
            {
                // Deleting the file first means the read that follows can only pass if button4
                // wrote it during this run.
                File.Delete("test_size.xml");
                form.call("button4_Click");
                Assert.Equal(0.2, Read<Maths.Sizes.Size>("test_size.xml").Length);
            }

            // Runs outside the form: the template yields three components in this exact order, and
            // X comes from the vector passed in.
            Entity entity = EntityFactory.create_entity_FromTemplate("TemplateExample.xml", new Vector(100, 0, 0));
            Assert.Equal(new[] { "Transform", "Physics", "Steering" }, entity.Components.Keys);
            Assert.Equal(100, ((TransformComponent)entity.Components["Transform"]).Position.X);
        }

        [Fact]
        public void Life_ticks_step_the_nutrient_and_button2_turns_it_round()
        {
            using (StoppedTester2 form = new StoppedTester2())
            {
                // The first component in ElementsToUpdate is the one both handlers are expected to
                // act on.
                LifeComponent life = form.field<LifeSystem>("_lifeSystem").ElementsToUpdate[0];
                form.call("_lifeTimer_Elapsed");
                Assert.Equal(5, life.Needs[0].Current);

                form.call("button2_Click");
                Assert.True(life.Needs[0].IsSatisfied);
                form.call("_lifeTimer_Elapsed");
                // After button2, a single tick is expected to bring Current from 5 to 0.
                Assert.Equal(0, life.Needs[0].Current);
            }
        }

        [Fact]
        public void A_physics_tick_moves_the_entities_by_their_steering_forces()
        {
            using (StoppedTester2 form = new StoppedTester2())
            {
                Entity e = form.field<List<Entity>>("_entities")[7];
                SteeringComponent s = (SteeringComponent)e.Components["Steering"];
                PhysicsComponent p = (PhysicsComponent)e.Components["Physics"];
                TransformComponent t = (TransformComponent)e.Components["Transform"];

                // Both force sums are taken before the tick, while the state still matches what
                // the tick will read.
                Vector steering = form.field<SteeringSystem>("_steeringSystem").sum_Forces(s, e);
                Vector force = steering + form.field<PhysicsSystem>("_physicsSystem").sum_Forces(p);
                // One explicit Euler step with dt = 0.01. Velocity gains force / mass * 0.01, and
                // position then moves by the new velocity * 0.01.
                Vector velocity = p.Velocity + force / p.Mass * 0.01;
                Vector position = t.Position + velocity * 0.01;

                form.call("_physicsTimer_Tick");

                Assert.Equal(steering, s.Forces);
                // Only X and Y are compared, to 9 decimal places, to absorb rounding differences.
                Assert.Equal(position.X, t.Position.X, 9);
                Assert.Equal(position.Y, t.Position.Y, 9);
                // A zero steering force would make the position check pass without any steering
                // taking effect.
                Assert.NotEqual(0, steering.length());
            }
        }

        [Fact]
        public void A_physics_tick_that_comes_while_one_runs_is_skipped()
        {
            using (StoppedTester2 form = new StoppedTester2())
            {
                int updates = form.field<int>("_physicsUpdates");
                // The running tick holds the physics system.
                lock (form.field<PhysicsSystem>("_physicsSystem"))
                {
                    // The tick runs on a second thread while this thread holds the lock. If the
                    // tick waited for the lock, Join would never return, so the handler must give
                    // up and return instead.
                    Thread tick = new Thread(() => form.call("_physicsTimer_Tick"));
                    tick.Start();
                    tick.Join();
                }
                Assert.Equal(updates, form.field<int>("_physicsUpdates"));
                form.call("_physicsTimer_Tick");
                // Once the lock is free, a tick adds exactly one to the counter.
                Assert.Equal(updates + 1, form.field<int>("_physicsUpdates"));
            }
        }

        [Fact]
        public void OnPaint_draws_the_flock_and_the_life_values()
        {
            using (StoppedTester2 form = new StoppedTester2())
            using (Bitmap bitmap = new Bitmap(512, 518))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    form.paint(g);
                }
                int black = 0, red = 0;
                // Samples every second pixel, 256 × 259 = 66,304 points, and counts the near-black
                // ones and the strong red ones separately. Each count must exceed 100.
                for (int x = 0; x < 512; x += 2)
                    for (int y = 0; y < 518; y += 2)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R < 60 && c.G < 60 && c.B < 60) black++;
                        if (c.R > 200 && c.G < 60 && c.B < 60) red++;
                    }
                Assert.True(black > 100);
                Assert.True(red > 100);
            }
        }

        [Fact]
        public void GenericElement_Serializer_reads_back_a_behaviour_from_another_part()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(GenericElement_Serializer<ISteeringBehaviour>));
            StringWriter text = new StringWriter();
            serializer.Serialize(text, new GenericElement_Serializer<ISteeringBehaviour>(new Seek(2.5f)));

            // The round trip goes through a string, and the restored Parameters must come back as
            // the concrete Seek, not just as something that implements ISteeringBehaviour.
            GenericElement_Serializer<ISteeringBehaviour> back = (GenericElement_Serializer<ISteeringBehaviour>)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.IsType<Seek>(back.Parameters);
            Assert.Equal(2.5f, back.Parameters.Weight);
        }
    }
}
