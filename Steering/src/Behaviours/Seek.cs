/*
 * Produces a steering force that drives the owner toward its targets at full speed. A single
 * target is sought directly, and several targets are reduced to their average position. The force
 * is the desired velocity (the normalized direction times the owner's maximum speed) minus the
 * current velocity, scaled by the weight.
 */
using System;
using System.Collections.Generic;

using Maths.Vectors;

namespace Steering.Behaviours
{
	/// <summary>
	/// Steering Behaviour - Seek
	/// </summary>
	[Serializable]
	public class Seek : ISteeringBehaviour
	{
		private float _weight;
		private List<Base.Entity> _targets;
		
		[System.Xml.Serialization.XmlAttribute("Weight")]
		public float Weight { get { return _weight; } set { _weight = value; } }
		
		[System.Xml.Serialization.XmlIgnore]
		public List<Base.Entity> Targets
		{
			get { return _targets;  }
			set { _targets = value; }
		}
		
		/// <summary>
		/// Builds a fresh list of target Ids on each read, and assigning to it changes nothing.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public List<Guid> TargetIds
		{
			get {
				List<Guid> ids = new List<Guid>();
				for(int i=0;i<_targets.Count;i++)
				{
					ids.Add(_targets[i].Id);
				}
				return ids;
			}
			set {}
		}
		
		public Vector compute(Base.Entity owner)
		{
			Vector steering = new Vector();
			
			Physics.PhysicsComponent o_physics = (Physics.PhysicsComponent) owner.Components["Physics"];
			Transform.TransformComponent o_transform = (Transform.TransformComponent) owner.Components["Transform"];
			
			if(_targets.Count == 1)
			{
				Transform.TransformComponent t_transform = (Transform.TransformComponent) _targets[0].Components["Transform"];
				Vector t_position = t_transform.Position;
				
				Vector desired = t_position - o_transform.Position ;
				desired = desired.normalize() * o_physics.MaxSpeed;
				
				// If the owner moves at (1,0) with maximum speed 2 toward a target due north,
				// desired is (0,2) and the force is (-1,2), which cancels the sideways motion.
				steering = desired - o_physics.Velocity ;
			}
			else
			{
				Vector t_position = new Vector();
				
				// Targets at (0,0) and (4,2) sum to (4,2) and average to (2,1).
				for(int i=0;i<_targets.Count;i++)
				{
					Transform.TransformComponent tn_transform = (Transform.TransformComponent) _targets[i].Components["Transform"];
					Vector tn_position = tn_transform.Position;
					
					t_position = t_position + tn_position;
				}
				
				// An empty target list keeps the zero sum, so the origin is sought.
				if(_targets.Count > 0)
					t_position = t_position / _targets.Count;
				
				Vector desired = t_position - o_transform.Position ;
				desired = desired.normalize() * o_physics.MaxSpeed;
				
				steering = desired - o_physics.Velocity;
			}
			
			return steering * _weight;
		}
		
		public Seek(float weight) : base()
		{
			_targets = new List<Base.Entity>();
			_weight = weight;
		}
		
		public Seek() : this(1.0f)
		{
			
		}
	}
}
