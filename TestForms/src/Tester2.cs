/*
 * Builds a test scene of entities made of named components and runs it through physics, steering
 * and life systems on timers while the form draws it. The constructor registers the Gravity, Drag
 * and Buoyancy effects by name and creates a mouse-following entity. It then adds 500 seekers
 * aimed at that entity and one entity with life data, and gives each listed entity separation and
 * cohesion toward the whole list. Only after that does it hand the lists to the systems. Physics
 * and steering advance on pool-thread timer ticks and life every ten seconds, while a UI timer
 * repaints every 15 ms so OnPaint can draw positions and life values. Two buttons write test
 * objects to XML files in the working directory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Maths.Vectors;
using Physics;
using Tools;
using Base;
using Transform;
using Physics.Effects;
using Steering;
using Steering.Behaviours;
using Maths.Sizes;
using ResourceSystem;
using System.Xml;
using Tools.Serialization;
using System.Xml.Serialization;
using Life;
using Life.Attributes;
using Life.Needs;
using System.Timers;
using Factories;

namespace TestForms
{
    public partial class Tester2 : Form
    {
        /// <summary>
        /// Holds every entity built by add_test and add_test2. The mouse follower is kept apart in
        /// _mouseFollower, so it is not drawn as an entity and gets no separation or cohesion.
        /// </summary>
        List<Entity> _entities;
        PhysicsSystem _physicsSystem;
        SteeringSystem _steeringSystem;
        LifeSystem _lifeSystem;

        System.Windows.Forms.Timer paintTimer;
        System.Timers.Timer _physicsTimer;
        System.Timers.Timer _lifeTimer;
        /// <summary>
        /// Set to true only as the constructor's last step; paintTimer_Tick refreshes only once it
        /// is set.
        /// </summary>
        bool isInitOk;
        /// <summary>
        /// Counts the physics ticks that actually ran; ticks dropped by the TryEnter in
        /// _physicsTimer_Tick are not counted.
        /// </summary>
        int _physicsUpdates;

        Entity _mouseFollower;
        System.Drawing.Pen _drawPen;
        System.Drawing.Pen _drawPen2;
        System.Drawing.Font _drawFont;

        Serializer _serializer;
        PhysicsEffects_Factory _effectFactory = new PhysicsEffects_Factory(); 
        public Tester2()
        {
            isInitOk = false;
            InitializeComponent();
            this.DoubleBuffered = true;
            _physicsUpdates = 0;
            _physicsSystem = new PhysicsSystem();
            // Effects are stored under names, and add_test and add_test2 refer to them through
            // add_effect with the same strings, so the names here and in those calls must stay in
            // step.
            _physicsSystem.EffectsManager.Effects.Add("Gravity", this._effectFactory.Create_Effect("Gravity"));
            _physicsSystem.EffectsManager.Effects.Add("Drag", this._effectFactory.Create_Effect("Drag"));
            _physicsSystem.EffectsManager.Effects.Add("Buoyancy", this._effectFactory.Create_Effect("Buoyancy"));
 
            _steeringSystem = new SteeringSystem();
            _lifeSystem = new LifeSystem();

            _entities = new List<Entity>();

            //set the mouse follower
            _mouseFollower = set_MouseFollower(new Vector(), 20, 20);

            // Must come after the mouse follower is created, because every seeker made by
            // add_massive takes _mouseFollower as its Seek target.
            add_massive(500);
            add_test(new Vector(0.5, 0.5, 0), 1000, 0.3, 3);
            // Runs after all entities exist, because each one gets the whole _entities list as
            // separation and cohesion targets, and every entity in the list must already hold a
            // Steering component.
            add_seperationAndCohesion_forAll();

            // The mouse follower is updated by physics only. It has no Steering component, so it
            // is left out of the steering list.
            _physicsSystem.EntitiesToUpdate.Add(_mouseFollower);
            _physicsSystem.EntitiesToUpdate.AddRange(_entities);
            // The life system needs no list here; add_test already registered its Life component.
            _steeringSystem.EntitiesToUpdate.AddRange(_entities);
           
            //all entitites were passed to their systems by reference
            //they share the same memory space. No need to do any copy
            
            _drawPen = new Pen(Brushes.Black, 2);
            _drawPen2 = new Pen(Brushes.Red, 2);
            _drawFont = new Font("Arial", 10);

            _serializer = new Serializer(typeof(Entity));

            paintTimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer ticks on the UI thread, so at 15 ms it asks for about 66
            // repaints a second.
            paintTimer.Interval = 15;
            paintTimer.Tick += new EventHandler(paintTimer_Tick);
            paintTimer.Start();

            _physicsTimer = new System.Timers.Timer();
            // Each tick advances the simulation by a fixed 0.01 in place of real elapsed time, and
            // the 10 ms interval matches that step. Elapsed fires on pool threads; a tick that comes
            // while the last one is still running is skipped.
            _physicsTimer.Interval = 10;
            _physicsTimer.AutoReset = true;
            _physicsTimer.Elapsed += new System.Timers.ElapsedEventHandler(_physicsTimer_Tick);
            _physicsTimer.Start();

            _lifeTimer = new System.Timers.Timer();
            // Ten seconds between life updates; AutoReset stays at its default of true, so they
            // repeat, and Elapsed fires on pool threads.
            _lifeTimer.Interval = 10000;
            _lifeTimer.Elapsed += new ElapsedEventHandler(_lifeTimer_Elapsed);
            _lifeTimer.Start();

            isInitOk = true;
        }
        private void _lifeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _lifeSystem.update();
        }
        private void _physicsTimer_Tick(object sender, EventArgs e)
        {
            // Only one tick at a time updates the systems.
            if (!System.Threading.Monitor.TryEnter(_physicsSystem))
                return;
            try
            {
                // Steering runs before physics within each tick, and both get the same fixed step.
                _steeringSystem.update(0.01);
                _physicsSystem.update(0.01);
                _physicsUpdates++;
            }
            finally
            {
                System.Threading.Monitor.Exit(_physicsSystem);
            }
        }
        private void paintTimer_Tick(object sender, EventArgs e)
        {
            if (isInitOk)
                this.Refresh();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Screen pixels become world units by dividing by 100, the inverse of the scale in
            // draw_physicsElements2. For example, a pointer at (250, 120) puts the follower at
            // (2.5, 1.2, 0).
            TransformComponent _mouseTransform = (TransformComponent)_mouseFollower.Components["Transform"];
            _mouseTransform.Position = new Vector((double)e.X/100, (double)e.Y/100, 0);
        }
        /// <summary>
        /// Builds one entity with Transform, Physics, Life and Steering components, with Transform
        /// and Physics sharing one new Guid. It is the only builder here that registers a Life
        /// component, so it supplies what draw_lifeElements shows and what button2 toggles.
        /// </summary>
        public void add_test(Vector initialPosition, double density, double size, double maxSpeed)
        {
            Guid id = Guid.NewGuid();

            TransformComponent _transform = new TransformComponent(id, initialPosition);
            PhysicsComponent _physics = new PhysicsComponent(id, size, size, size, density);

            _physics.add_effect("Gravity");
            _physics.add_effect("Buoyancy");
            _physics.Mass = 1;

            // The argument is the agility, as in add_test2. This entity gets no Seek or Flee
            // behaviour, only the separation and cohesion added later.
            SteeringComponent _steering = new SteeringComponent(1);

            LifeComponent _life = new LifeComponent();
            _life.add_attribute(new Health(100, 0, 100, 0, null));
            _life.add_attribute(new Age(0, 0, 100, 1, null));

            Nutrient _nutri = new Nutrient(0,0,100,5,5,25,75);
            _life.add_need(_nutri);
            _life.add_need(new Lust(0,0,100,0.2f,0.9f,50,85));

            Entity _e = new Entity();
            _e.Components.Add("Transform", _transform);
            _e.Components.Add("Physics", _physics);
            _e.Components.Add("Life", _life);
            _e.Components.Add("Steering", _steering);
            // The entity joins _entities for drawing and for the systems, while its Life component
            // goes straight to _lifeSystem.
            _entities.Add(_e);
            _lifeSystem.add_component(_life);
        }
      
        /// <summary>
        /// Builds and returns an entity with Transform, Physics and Steering but no Life, and adds
        /// it to _entities without registering it with any system. The constructor passes _entities
        /// to the systems only after all builders have run.
        /// </summary>
        public Entity add_test2(Vector initialPosition, double density, double size, double maxSpeed, string behaviour, double agility)
        {
            Guid id = Guid.NewGuid();

            TransformComponent _transform = new TransformComponent(id, initialPosition);
            PhysicsComponent _physics = new PhysicsComponent(id, size, size, size, density);

            _physics.add_effect("Gravity");
            _physics.add_effect("Buoyancy");
            _physics.MaxSpeed = maxSpeed;

            SteeringComponent _steering = new SteeringComponent(agility);

            // The behaviour name is also the key the behaviour and its target are stored under.
            // "Seek" and "Flee" both target the mouse follower, and any other string leaves the
            // entity with no behaviour from this method.
            if (behaviour == "Seek")
            {
                _steering.add_behaviour(behaviour, new Seek(2));
                //all participiting entities must add their seek behaviour with a target goal
                _steering.set_target(behaviour, _mouseFollower);
            }
            if (behaviour == "Flee")
            {
                _steering.add_behaviour(behaviour, new Flee(2));
                _steering.set_target(behaviour, _mouseFollower);
            }
                

            Entity _e = new Entity();
            _e.Components.Add("Transform", _transform);
            _e.Components.Add("Physics", _physics);
            _e.Components.Add("Steering", _steering);
            _entities.Add(_e);

            return _e;
        }
        /// <summary>
        /// Gives each entity in _entities a separation weight of 0.5 and a cohesion weight of 0.4,
        /// with the whole list, itself included, as targets. With the constructor's 501 entities,
        /// each behaviour gets 501 targets per entity. The key "Seperation" is spelled as
        /// set_entitySeperation spells it.
        /// </summary>
        public void add_seperationAndCohesion_forAll()
        {
            for (int i = 0; i < _entities.Count; i++)
            {
                Entity _e = _entities[i];

                SteeringComponent _steer = (SteeringComponent)_e.Components["Steering"];
                _steer.add_behaviour("Seperation", new Separation(0.5f));
                _steer.add_targets("Seperation", _entities);

                _steer.add_behaviour("Cohesion", new Cohesion(0.4f));
                _steer.add_targets("Cohesion", _entities);
            }
        }
        /// <summary>
        /// Gives one entity separation toward every entity now in _entities, itself included if
        /// listed, adding targets one at a time. Entities added afterwards are not among its
        /// targets.
        /// </summary>
        public void set_entitySeperation(Entity e)
        {
            SteeringComponent steer = (SteeringComponent)e.Components["Steering"];
            steer.add_behaviour("Seperation", new Separation(0.2f));
            //all entities participate
            for(int i = 0; i < _entities.Count; i++)
                steer.add_target("Seperation", _entities[i]);
        }
        /// <summary>
        /// Works like set_entitySeperation, with a cohesion weight of 0.3 under the key "Cohesion".
        /// </summary>
        public void set_entityCohesion(Entity e)
        {
            SteeringComponent steer = (SteeringComponent)e.Components["Steering"];
            steer.add_behaviour("Cohesion", new Cohesion(0.3f));
            //all entities participate
            for (int i = 0; i < _entities.Count; i++)
                steer.add_target("Cohesion", _entities[i]);
        }
        private void n_NutrientMaxReached(NutrientThresHoldEventArg h)
        {
        }
        /// <summary>
        /// Each seeker starts at x and y in [0, 1) with z at 0. Density is an integer from 980 to
        /// 1049 and agility is 7, 8 or 9, because Random.Next excludes its upper bound. Size is 0.3
        /// and maxSpeed is 3.
        /// </summary>
        public void add_massive(int count)
        {
            Random rnd = new Random();
            for (int i = 0; i < count; i++)
                add_test2(new Vector(rnd.NextDouble(), rnd.NextDouble(), 0), rnd.Next(980, 1050), 0.3, 3, "Seek", rnd.Next(7,10));
        }
        /// <summary>
        /// Builds an entity with only Transform and Physics, sized and weighted from the arguments
        /// (20 and 20 in the constructor). OnMouseMove overwrites its position on every mouse move.
        /// </summary>
        public Entity set_MouseFollower(Vector initialPosition, double size, double density)
        {
            Guid id = Guid.NewGuid();
            TransformComponent _transform = new TransformComponent(id, initialPosition);
            PhysicsComponent _physics = new PhysicsComponent(id, size, size, size, density);
            Entity mouseFollower = new Entity();
            mouseFollower.Components.Add("Transform", _transform);
            mouseFollower.Components.Add("Physics", _physics);
            return mouseFollower;
        }
        
        /// <summary>
        /// Writes each attribute and then each need as "name value" rows 20 px apart from y = 0,
        /// with needs starting below the attributes. For example, 2 attributes and 2 needs land at
        /// y = 0, 20, 40 and 60. The row position does not depend on i, so several life elements
        /// would draw over each other.
        /// </summary>
        public void draw_lifeElements(Graphics g)
        {
            for (int i = 0; i < _lifeSystem.ElementsToUpdate.Count; i++)
            {
                LifeComponent _life = _lifeSystem.ElementsToUpdate[i];

                for (int j = 0; j < _life.Attributes.Count; j++)
                {
                    g.DrawString(_life.Attributes[j].ToString()+" "+ _life.Attributes[j].Current, _drawFont, Brushes.Red, 10, 20 * j);
                }
                int offset = _life.Attributes.Count*20;
                for (int j = 0; j < _life.Needs.Count; j++)
                {
                    g.DrawString(_life.Needs[j].ToString()+" "+ _life.Needs[j].Current, _drawFont, Brushes.Red, 10, offset+20 * j);
                }
            }
        }
       
        /// <summary>
        /// Multiplies world positions and widths by 100 to get pixels. An entity at (0.5, 0.5) with
        /// Width 0.3 is drawn as a 30 px circle whose box starts at (35, 35), centred on (50, 50),
        /// with a red cross reaching 5 px each way.
        /// </summary>
        public void draw_physicsElements2(Graphics g)
        {
            double scale = 100;

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            for (int i = 0; i < _entities.Count; i++)
            {
                TransformComponent _trans = (TransformComponent)_entities[i].Components["Transform"];
                PhysicsComponent _phys = (PhysicsComponent)_entities[i].Components["Physics"];
                SteeringComponent _steering = (SteeringComponent)_entities[i].Components["Steering"];

                Vector _pos = new Vector(_trans.Position.X, _trans.Position.Y, 0);
                _pos = _pos * scale;
                float size = (float)(_phys.Width * scale);
                g.DrawEllipse(_drawPen, (float)(_pos.X - size / 2), (float)(_pos.Y - size / 2), size, size);
                g.DrawLine(_drawPen2, (float)(_pos.X - 5), (float)_pos.Y, (float)(_pos.X + 5), (float)(_pos.Y));
                g.DrawLine(_drawPen2, (float)_pos.X, (float)(_pos.Y - 5), (float)(_pos.X), (float)(_pos.Y + 5));

                
                TransformComponent _mouseTrans = (TransformComponent)_mouseFollower.Components["Transform"];

                // ElapsedTime covers 100 updates, so a hundredth of it is one update, in whole
                // milliseconds.
                g.DrawString(((int)_steeringSystem.ElapsedTime.TotalMilliseconds/100).ToString() + " Ms", _drawFont, Brushes.Red, new PointF(400, 20));
            }


        }
        /// <summary>
        /// Draws in world units directly as pixels, with no scaling. It adds a red velocity line
        /// and a green line for PenetrationVector from each centre, and labels the physics system's
        /// time where draw_physicsElements2 labels the steering system's.
        /// </summary>
        public void draw_physicsElements(Graphics g)
        {
            for (int i = 0; i < _entities.Count; i++)
            {
                TransformComponent _trans = (TransformComponent)_entities[i].Components["Transform"];
                PhysicsComponent _phys = (PhysicsComponent)_entities[i].Components["Physics"];

                float size = (float)(_phys.Width);
                Vector _pos = new Vector(_trans.Position.X - size / 2, _trans.Position.Y - size / 2, 0);

                g.DrawEllipse(Pens.Black, (float)_pos.X, (float)_pos.Y, size, size);

                _pos = new Vector(_trans.Position.X, _trans.Position.Y, 0);
                g.DrawLine(Pens.Red, (float)(_pos.X), (float)_pos.Y, (float)(_pos.X + _phys.Velocity.X), (float)(_pos.Y + _phys.Velocity.Y));
                g.DrawLine(Pens.Red, (float)(_trans.Position.X - 5), (float)(_trans.Position.Y), (float)(_trans.Position.X + 5), (float)(_trans.Position.Y));
                g.DrawLine(Pens.Red, (float)(_trans.Position.X), (float)(_trans.Position.Y - 5), (float)(_trans.Position.X), (float)(_trans.Position.Y + 5));

                
                Vector _v =_phys.PenetrationVector ;
                g.DrawLine(Pens.Green, (float)(_pos.X), (float)_pos.Y, (float)(_pos.X + _v.X), (float)(_pos.Y + _v.Y));

            }

            g.DrawString(((int)_physicsSystem.ElapsedTime.TotalMilliseconds/100).ToString() + " Ms", _drawFont, Brushes.Red, new PointF(400, 20));
        }
        /// <summary>
        /// Entities are drawn first, so the life text lands on top of them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            draw_physicsElements2(g);
            draw_lifeElements(g);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Toggles the first need of the first life element, the one add_test gives the system.
            if (this._lifeSystem.ElementsToUpdate.Count > 0)
            {
                LifeComponent life = this._lifeSystem.ElementsToUpdate[0];
                if (life.Needs[0].IsSatisfied)
                    life.Needs[0].IsSatisfied = false;
                else
                    life.Needs[0].IsSatisfied = true;
            }
        }

        /// <summary>
        /// Stops the physics timer so no new tick starts while _entities is being written, then
        /// restarts it at the end.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            _physicsTimer.Stop();

            Entity eTest2 = new Entity();

            TransformComponent transTest = new TransformComponent(Guid.Empty, new Vector(0.2,0.87,0.1187,0));
            PhysicsComponent physTest = new PhysicsComponent(Guid.Empty, 0.5, 0.2, 0.5, 1000);
            eTest2.add_component("Transform", transTest);
            eTest2.add_component("Physics", physTest);

            // Indexing _entities[3] needs at least four entities; the constructor makes 501.
            PhysicsComponent phys = (PhysicsComponent)_entities[3].Components["Physics"];
            TransformComponent trans = (TransformComponent)_entities[3].Components["Transform"];
            SteeringComponent stee = (SteeringComponent)_entities[3].Components["Steering"];
            
            // An empty prefix mapped to an empty namespace keeps XmlSerializer from writing the
            // default xsi and xsd declarations on the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            
            // The files get no XML declaration, are UTF-8 encoded and are indented.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;

            //Serialize dictionary
            TestClass t = new TestClass();
            // The relative file name resolves against the process working directory, and Close
            // flushes and releases the file.
            XmlWriter writer = XmlWriter.Create("test_dico.xml", settings);
            XmlSerializer serializer = new XmlSerializer((typeof(TestClass)));
            serializer.Serialize(writer, t,ns);
            writer.Close();

            EntityContainer ec = new EntityContainer();
            ec.Entities = _entities.ToArray();

            //Serialize entities
            writer = XmlWriter.Create("test_entityList.xml", settings);
            // Serializing List<Entity> needs Entity and every component stored in it to be
            // serializable by XmlSerializer.
            serializer = new XmlSerializer((typeof(List<Entity>)));
            serializer.Serialize(writer, _entities, ns);
            writer.Close();

            _physicsTimer.Start();
        }
       

        /// <summary>
        /// Asks EntityFactory for an entity from "TemplateExample.xml" at (100, 0, 0), then writes
        /// a Size of (0.2, 0.5, 0.5) to test_size.xml with the same writer settings as button3.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Entity en = EntityFactory.create_entity_FromTemplate("TemplateExample.xml", new Vector(100, 0, 0));
            Maths.Sizes.Size s = new Maths.Sizes.Size(0.2, 0.5, 0.5);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;

            XmlWriter writer = XmlWriter.Create("test_size.xml", settings);
            XmlSerializer serializer = new XmlSerializer((typeof(Maths.Sizes.Size)));
            serializer.Serialize(writer, s, ns);
            writer.Close();
        }
    }
}
