using System;
using System.Collections.Generic;
using Maths.Sizes;
using Maths.Vectors;

namespace Physics
{
    /// <summary>
    /// Holds value ranges used to build components with random properties.
    /// </summary>
    public class PhysicsComponent_Template
    {
        private Size _minSize;
        private Size _maxSize;
        private double _minDensity;
        private double _maxDensity;
        private double _maxSpeed;
        private List<string> _effectsToApply;

        public Size MinSize
        {
            get { return _minSize; }
            set { _minSize = value; }
        }

        public Size MaxSize
        {
            get { return _maxSize; }
            set { _maxSize = value; }
        }

        public double MinDensity
        {
            get { return _minDensity; }
            set { _minDensity = value; }
        }

        public double MaxDensity
        {
            get { return _maxDensity; }
            set { _maxDensity = value; }
        }

        public double MaxSpeed
        {
            get { return _maxSpeed; }
            set { _maxSpeed = value; }
        }

        public List<string> EffectsToApply
        {
            get { return _effectsToApply; }
            set { _effectsToApply = value; }
        }

        /// <summary>
        /// The casts to int drop the fractional part. Random.Next excludes the upper bound, so the
        /// density is at least the minimum and below the maximum. For example, a max speed of 3
        /// gives values from 0.0000001 up to 2.99. The built component is returned.
        /// </summary>
        public PhysicsComponent create_ComponentFromTemplate()
        {
            PhysicsComponent pComp = new PhysicsComponent();
            Random r = new Random();

            pComp.Density = r.Next((int)_minDensity, (int)_maxDensity);
            pComp.MaxSpeed = ((r.Next(0, (int)(_maxSpeed * 100)) + 0.00001) / 100.0);

            pComp.EffectsToApply.AddRange(_effectsToApply);
            return pComp;
        }
        
    }
}
