/*
 * Steers an entity away from the other entities in its target list, pushing harder away from
 * nearer ones. Each target other than the owner adds a unit vector pointing away from it, divided
 * by its distance. The sum is then scaled by the maximum speed, reduced by the current velocity
 * and multiplied by the weight.
 */
using System;
using System.Collections.Generic;

using Maths.Vectors;

namespace Steering.Behaviours
{
	/// <summary>
	/// Steering Behaviour - Separation
	/// </summary>
	[Serializable]
	public class Separation : ISteeringBehaviour
	{
		private float _weight;
		private List<Base.Entity> _targets;
		
		public float Weight { get { return _weight; } set { _weight = value; } }
		
		[System.Xml.Serialization.XmlIgnore]
		public List<Base.Entity> Targets {
			get { return _targets; }
			set { _targets = value; }
		}
		
		public Vector compute(Base.Entity owner)
		{
			Vector steering = new Vector();
			
			Physics.PhysicsComponent o_physics = (Physics.PhysicsComponent) owner.Components["Physics"];
			Transform.TransformComponent o_transform = (Transform.TransformComponent) owner.Components["Transform"];
			
			for(int i=0;i<_targets.Count;i++)
			{
				if(_targets[i] != owner)
				{
					Transform.TransformComponent t_transform = (Transform.TransformComponent) _targets[i].Components["Transform"];
					
					Vector t_position = t_transform.Position;

					Vector diff = o_transform.Position - t_position ;					
					// Because of the division by distance, a neighbour 1 unit away pushes ten
					// times as hard as one 10 units away.
					steering = steering + diff.normalize() / (diff.length() + 0.00000001);
				}
			}
			
			steering *= o_physics.MaxSpeed;
			steering -= o_physics.Velocity;

			
			return steering * _weight;
		}
		
		public Separation(float weight) 
		{
			_targets = new List<Base.Entity>();
			_weight = weight;
		}
		
		public Separation() : this(1.0f)
		{
			
		}
	}
}
