using System;
using System.Collections.Generic;
using Base;
using Maths.Vectors;
using Physics.Effects;

namespace Physics
{
    /// <summary>
    /// Holds the entities to step, the named effects they can use, and a timing figure refreshed
    /// every hundred updates.
    /// </summary>
    public class PhysicsSystem
    {
        private double _worldWidth;
        private double _worldHeight;
        private PhysicsEffects_Manager _effectsManager;
        private List<Entity> _entitiesToUpdate;
        private TimeSpan _elapsedTime;

        #region FOR DEBUGGING and BENCHMARKING
        DateTime _startTime;
        DateTime _endTime;
        System.IO.TextWriter _physicsDebug;
        int _updates;
        #endregion

        #region Movers
        public List<Entity> EntitiesToUpdate
        {
            get { return _entitiesToUpdate; }
            set { _entitiesToUpdate = value; }
        }


        public PhysicsEffects_Manager EffectsManager
        {
            get { return _effectsManager; }
            set { _effectsManager = value; }
        }

        public TimeSpan ElapsedTime
        {
            get { return _elapsedTime; }
            set { _elapsedTime = value; }
        }
        #endregion

        #region Constructors/Destructor/AdditionalPublicMethods

        public PhysicsSystem()
        {
            _worldWidth = 5.2;
            _worldHeight = 5.5;
            _effectsManager = new PhysicsEffects_Manager();
            _entitiesToUpdate = new List<Entity>();
            _startTime = DateTime.Now;
        }

        ~PhysicsSystem()
        {
        }

        /// <summary>
        /// Adds up the forces of every effect named on the component. Names not registered in the
        /// effects manager are skipped, so an unknown or misspelled name adds nothing and raises no
        /// error. A name listed twice is applied twice.
        /// </summary>
        public Vector sum_Forces(PhysicsComponent p)
        {
            Vector force = new Vector();

            for (int i = 0; i < p.EffectsToApply.Count; i++)
            {
                string currEffect = p.EffectsToApply[i];
                if (_effectsManager.Effects.ContainsKey(currEffect))
                {
                    force += _effectsManager.Effects[currEffect].compute(p);
                }
            }

            return force;
        }

        /// <summary>
        /// Steps each entity by elapsedTime: force, then acceleration, then velocity, then
        /// position. Every entity must have "Physics" and "Transform" components, otherwise the
        /// dictionary lookup or cast throws.
        /// </summary>
        public void update(double elapsedTime)
        {
            for (int i = 0; i < _entitiesToUpdate.Count; i++)
            {
                Entity currEntity = _entitiesToUpdate[i];
                PhysicsComponent pComp = (PhysicsComponent)currEntity.Components["Physics"];
                Transform.TransformComponent tComp = (Transform.TransformComponent)currEntity.Components["Transform"];

                //check for any additional forces to apply

                pComp.Forces += sum_Forces(pComp);

                // A zero mass gives an infinite or NaN acceleration here.
                pComp.Accelleration = pComp.Forces / pComp.Mass;

                // Velocity is updated before position, so the new velocity moves the entity this
                // same step. With a velocity of 2 and an elapsed time of 0.5, the position moves
                // by 1.
                pComp.Velocity += (pComp.Accelleration) * elapsedTime;

                tComp.Position += (pComp.Velocity * elapsedTime);

                // Forces are cleared after each step, so anything added to Forces from outside
                // lasts only one update.
                pComp.Forces = new Vector();
            }

            _updates++;
            // Every 100 updates, ElapsedTime is set to the wall-clock time those updates took. The
            // first window is measured from construction.
            if (_updates >= 100)
            {
                _endTime = DateTime.Now;
                _elapsedTime = (_endTime - _startTime);

                _updates = 0;
                _startTime = DateTime.Now;

            }
        }

        /// <summary>
        /// Wraps a position that reaches or passes an edge to the opposite edge. The check uses
        /// &gt;= and &lt;=, so exactly 0 becomes the width or height. Only X and Y are wrapped.
        /// </summary>
        public Vector wrap(Vector position)
        {
            Vector newPos = new Vector(position);
            if (position.X >= _worldWidth)
            {
                newPos.X = 0;
            }
            if (position.X <= 0)
            {
                newPos.X = _worldWidth;
            }
            if (position.Y >= _worldHeight)
            {
                newPos.Y = 0;
            }
            if (position.Y <= 0)
            {
                newPos.Y = _worldHeight;
            }

            return newPos;
        }

        /// <summary>
        /// Compares every ordered pair, so each overlap is seen from both sides and each entity's
        /// own velocity is changed. An entity's penetration vector keeps the last overlap found in
        /// this pass, or zero.
        /// </summary>
        public void checkForCollision()
        {

            for (int i = 0; i < _entitiesToUpdate.Count; i++)
            {
                Entity currEntity = _entitiesToUpdate[i];
                PhysicsComponent pComp = (PhysicsComponent)currEntity.Components["Physics"];
                Transform.TransformComponent tComp = (Transform.TransformComponent)currEntity.Components["Transform"];
                // Cleared before the pairs, so an overlap found with any of them is kept.
                pComp.PenetrationVector = new Vector();

                for (int j = 0; j < _entitiesToUpdate.Count; j++)
                {
                    Entity potentialCollisionEntity = _entitiesToUpdate[j];
                    PhysicsComponent pCollComp = (PhysicsComponent)potentialCollisionEntity.Components["Physics"];
                    Transform.TransformComponent tCollComp = (Transform.TransformComponent)potentialCollisionEntity.Components["Transform"];

                    if (currEntity != potentialCollisionEntity)
                    {
                        //distance squared between current projectile
                        //and the potential colliding entity's origin
                        double d_squared = (tComp.Position - tCollComp.Position).length_squared();

                        //get euclidean distance
                        double d = (tComp.Position - tCollComp.Position).length();

                        //get sum of the two radius
                        double r = (pComp.Width / 2) + (pCollComp.Width / 2);

                        //calculate the square of the sum
                        double r_squared = r * r;

                        //get difference of the two to compare
                        double sub = d_squared - r_squared;

                        // The pair overlaps when the centre distance squared is less than the
                        // squared sum of the half-widths. For example, widths 2 and 2 give r = 2,
                        // so d = 1 overlaps.
                        if (sub < 0.0)
                        {
                            Vector penetrationVector = (tComp.Position - tCollComp.Position);

                            penetrationVector = penetrationVector.normalize();
                            // The result points from this entity toward the other, as long as the
                            // overlap r - d.
                            penetrationVector *= -(r - d);
                            pComp.PenetrationVector = penetrationVector;
                            // The velocity is reversed and scaled, so a coefficient of 0.8 turns a
                            // velocity of 5 into -4; only while it still heads for the other
                            // entity, so a second overlap or the next pass does not turn it back.
                            if (pComp.Velocity.dotProduct2(tCollComp.Position - tComp.Position) > 0)
                                pComp.Velocity = (-pComp.RestitutionCoefficient * pComp.Velocity);
                        }
                    } //otherwise you are checking currEntity against itself
                } //end of nested loop

            }//end of outer loop
        }
        #endregion


    }
}
