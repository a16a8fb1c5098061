/*
 * Holds the physical state of one entity as a box: size, density, derived volume and mass,
 * accumulated force, acceleration, velocity and heading, plus the names of effects to apply.
 * PhysicsSystem.update adds the summed effect forces to Forces, divides by Mass, integrates
 * Velocity and the transform position, then zeroes Forces. checkForCollision reads Width,
 * RestitutionCoefficient and PenetrationVector. Volume and Mass are derived only in the
 * constructor or by explicit calls, so changing a dimension or Density needs compute_volume and
 * then compute_mass.
 */
using System;
using System.Collections.Generic;
using Maths;
using Maths.Vectors;
using Maths.Sizes;
using Base;

namespace Physics
{
    [Serializable]
    public class PhysicsComponent : Component
    {
        // ---START--- attributes of an object relating to physics
        
        private double _width;
        private double _height;
        private double _depth;
        private Size _size;
        private double _density;
        /// <summary>
        /// Width × height × depth from compute_volume; Buoyancy multiplies it by the environment
        /// density and pushes only when it is above zero.
        /// </summary>
        private double _volume;
        /// <summary>
        /// Density × volume; update divides Forces by it, so it must be nonzero for a finite
        /// acceleration. For the default component this is 1000 × 1 = 1000.
        /// </summary>
        private double _mass;

        // ---START--- attributes of an object relating to physics forces
        private Vector _forces;
        private Vector _accelleration;
        private Vector _velocity;


        // ---START--- attributes of an object relating to heading
        private Vector _forward;
        private Vector _side;
        private Vector _up;
    
        // ---START--- constant attributes of a physics system

        private double _maxSpeed;
        //0..1
        private double _restitutionCoefficient;

        //constant physics attributes for object
        private List<String> _effectsToApply;
        private List<Vector> _forcesToApply;
        private Vector _penetrationVector;
        

        [System.Xml.Serialization.XmlArray("ForcesToApply")]
        public List<Vector> ForcesToApply
        {
            get { return _forcesToApply; }
            set { _forcesToApply = value; }
        }


        #region Properties
        /// <summary>
        /// Also the collision diameter, since checkForCollision adds half of each entity's width to
        /// get the contact distance; Drag multiplies it by Depth as the frontal area.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Width")]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [System.Xml.Serialization.XmlElement("Height")]
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        [System.Xml.Serialization.XmlElement("Depth")]
        public double Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }

        [System.Xml.Serialization.XmlElement("Density")]
        public double Density
        {
            get { return _density; }
            set { _density = value; }
        }

        [System.Xml.Serialization.XmlElement("Volume")]
        public double Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        [System.Xml.Serialization.XmlElement("Mass")]
        public double Mass
        {
            get { return _mass; }
            set { _mass = value; }
        }


        /// <summary>
        /// Accumulator for one step: update adds this step's effect forces, uses the total, then
        /// replaces it with a new vector, so a force set between updates acts once.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Forces")]
        public Vector Forces
        {
            get { return _forces; }
            set { _forces = value; }
        }


        [System.Xml.Serialization.XmlElement("Accelleration")]
        public Vector Accelleration
        {
            get { return _accelleration; }
            set { _accelleration = value; }
        }


        [System.Xml.Serialization.XmlElement("Velocity")]
        public Vector Velocity
        {
            get { return _velocity; }

            // Setting velocity also turns Forward to its direction, so a Forward assigned directly
            // is overwritten by the next velocity change.
            set { _velocity = value; Forward = _velocity.normalize(); }
        }


        [System.Xml.Serialization.XmlElement("Forward")]
        public Vector Forward
        {
            get { return _forward; }
            set { _forward = value; }
        }

        [System.Xml.Serialization.XmlElement("Side")]
        public Vector Side
        {
            get { return _side; }
            set { _side = value; }
        }

        [System.Xml.Serialization.XmlElement("Up")]
        public Vector Up
        {
            get { return _up; }
            set { _up = value; }
        }

        /// <summary>
        /// Names looked up in PhysicsEffects_Manager.Effects by sum_Forces; unknown names are
        /// skipped, and a name listed twice has its force added twice.
        /// </summary>
        [System.Xml.Serialization.XmlArray("EffectsToApply")]
        [System.Xml.Serialization.XmlArrayItem("Effect")]
        public List<string> EffectsToApply
        {
            get { return _effectsToApply; }
            set { _effectsToApply = value; }
        }

        /// <summary>
        /// Factor on the reversed velocity after a collision; the constructor default of 0.8 keeps
        /// 80% of the speed.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RestitutionCoefficient")]
        public double RestitutionCoefficient
        {
            get { return _restitutionCoefficient; }
            set { _restitutionCoefficient = value; }
        }

        [System.Xml.Serialization.XmlElement("MaxSpeed")]
        public double MaxSpeed
        {
            get { return _maxSpeed; }
            set { _maxSpeed = value; }
        }
        #endregion


        [System.Xml.Serialization.XmlElement("PenetrationVector")]
        public Vector PenetrationVector
        {
            get { return _penetrationVector; }
            set { _penetrationVector = value; }
        }

        

        #region PhysicsComponent Constructors

        //ALL ARGS
        public PhysicsComponent(Guid owner, double width, double height, double depth, double density, Vector forces, Vector accelleration, Vector velocity) : base(owner)
        {
            _width = width;
            _height = height;
            _depth = depth;
            _density = density;
            // Volume comes first because compute_mass reads _volume; in the other order mass would
            // use the initial zero volume.
            compute_volume();
            compute_mass();

            _accelleration = accelleration;
            _forces = forces;
            _velocity = velocity;
            // Each component gets its own empty lists, so add_effect and the template's AddRange
            // never change another instance's list.
            _effectsToApply = new List<string>();
            _penetrationVector = new Vector();

            _restitutionCoefficient = 0.8;
            _maxSpeed = 0.0;

            _forcesToApply = new List<Vector>();
            
        }

        //LACKS FORCES, ACCELLERATION, VELOCITY    
        public PhysicsComponent(Guid owner, double width, double height, double depth, double density) : this(owner, width, height, depth, density, new Vector(), new Vector(), new Vector()) { }

        //DEFAULT ARGS
        public PhysicsComponent() : this(Guid.Empty, 1.0, 1.0, 1.0, 1000.0) { } //water is 1000 kg/m^3

        #endregion
        #region PhysicsComponent Public Methods
        /// <summary>
        /// Recompute mass by multiplying current density by the volume
        /// </summary>
        public void compute_mass()
        {
            // Uses the stored _volume as is, so after a size change call compute_volume first;
            // density 500 with a 2×1×1 box gives 1000.
            _mass = _density * _volume;
        }


        /// <summary>
        /// Recompute the volume of the box (width x height x depth)
        /// </summary>
        public void compute_volume()
        {
            _volume = _width * _height * _depth;
        }

        public void add_effect(String effectName)
        {
            // Duplicates are allowed, and each copy adds the effect's force again in sum_Forces.
            _effectsToApply.Add(effectName);
        }

        public void remove_effect(String effectName)
        {
            // List.Remove drops only the first matching name and does nothing if the name is
            // absent.
            _effectsToApply.Remove(effectName);
        }

        public void serialize(String path)
        {

        }
        #endregion
    }
}
