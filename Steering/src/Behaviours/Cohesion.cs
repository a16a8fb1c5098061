/*
 * Steers an entity toward the other entities in its target list, pulling harder toward nearer
 * ones. For each target, a unit vector pointing toward it is divided by its distance. The sum is
 * scaled by the owner's maximum speed, the current velocity is subtracted, and the result is
 * multiplied by the weight.
 */
using System;
using System.Collections.Generic;

using Maths.Vectors;

namespace Steering.Behaviours
{
	/// <summary>
	/// Steering Behaviour - Cohesion
	/// </summary>
	[Serializable]
	public class Cohesion : ISteeringBehaviour
	{
		private float _weight;
		private List<Base.Entity> _targets;
		
		[System.Xml.Serialization.XmlAttribute("Weight")]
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

					Vector diff = t_position - o_transform.Position ;					
					// A target 2 units away adds a unit vector scaled by 0.5, and the tiny
					// constant keeps the divisor above zero when the two positions coincide.
					steering = steering + diff.normalize() / (diff.length() + 0.00000001);
				}
			}
			
			steering *= o_physics.MaxSpeed;
			steering -= o_physics.Velocity;

			
			return steering * _weight;
		}
		
		public Cohesion(float weight) 
		{
			_targets = new List<Base.Entity>();
			_weight = weight;
		}
		
		public Cohesion() : this(1.0f)
		{
			
		}
	}
}
