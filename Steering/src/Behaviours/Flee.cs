/*
 * Produces a steering force that pushes the owner directly away from its targets at full speed.
 * With one target it flees that target's position, and otherwise it flees the average position of
 * all targets. The desired velocity is the away direction, normalized, times the maximum speed,
 * and the force is that desired velocity minus the current velocity, multiplied by the weight.
 */
using System.Collections.Generic;
using Maths.Vectors;

namespace Steering.Behaviours
{
	/// <summary>
	/// Description of Flee.
	/// </summary>
	public class Flee : ISteeringBehaviour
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
			
			if(_targets.Count==1)
			{
				Transform.TransformComponent t_transform = (Transform.TransformComponent) _targets[0].Components["Transform"];
				Vector t_position = t_transform.Position;
				
				// Pointing from the target to the owner is what makes this flee rather than seek,
				// since Seek uses the operands the other way round.
				Vector desired = o_transform.Position - t_position ;
				desired = desired.normalize() * o_physics.MaxSpeed;
				
				steering = desired - o_physics.Velocity ;
			}
			else
			{
				Vector t_position = new Vector();
				
				// Unlike Cohesion and Separation, this loop does not skip the owner, so if the
				// owner is listed its own position pulls the average toward itself.
				for(int i=0;i<_targets.Count;i++)
				{
					Transform.TransformComponent tn_transform = (Transform.TransformComponent) _targets[i].Components["Transform"];
					Vector tn_position = tn_transform.Position;
					
					t_position = t_position + tn_position;
				}
				
				// With no targets the sum stays a zero vector, so the owner flees from the origin.
				if(_targets.Count > 0)
					t_position = t_position / _targets.Count;
				
				Vector desired = o_transform.Position - t_position ;
				desired = desired.normalize() * o_physics.MaxSpeed;
				
				steering = desired - o_physics.Velocity;
			}
			
			return steering * _weight;
		}
	
		public Flee(float weight)
		{
			_targets = new List<Base.Entity>();
			_weight = weight;
		}
	}
}
