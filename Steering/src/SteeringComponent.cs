/*
 * Stores an entity's named steering behaviours together with an agility factor and the last summed
 * force. Callers register each behaviour under a name and then point it at targets by that name.
 * Target methods given an unknown name do nothing.
 */
using System;
using System.Collections.Generic;

using Maths.Vectors;
using Steering.Behaviours;

using Tools.Serialization;

namespace Steering
{
	/// <summary>
	/// Steering Component
	/// </summary>
	[Serializable]
	public class SteeringComponent : Base.Component
	{
		/// <summary>
		/// Excluded from binary serialization, but written through the Behaviours property when the
		/// component is serialized as XML.
		/// </summary>
		[NonSerialized] private SerializableDictionary<string,ISteeringBehaviour> _behaviours;
		
		[System.Xml.Serialization.XmlElement("Forces")]
		public Vector Forces { get { return _forces; } set { _forces = value; } }
		
		/// <summary>
		/// Used as the final multiplier on the combined behaviour force, and the parameterless
		/// constructor sets it to 1.
		/// </summary>
		[System.Xml.Serialization.XmlElement("Agility")]
		public double Agility { get { return _agility; } set { _agility = value; } }
				
		private Vector _forces;
		private double _agility;
		
		[System.Xml.Serialization.XmlElement("Behaviours")]
		public SerializableDictionary<string,ISteeringBehaviour> Behaviours {
			get { return _behaviours; }
			set { _behaviours = value; }
		}
		
		public SteeringComponent(double agility)
		{
			_behaviours = new SerializableDictionary<string, ISteeringBehaviour>();
			_forces = new Vector();
			_agility = agility;
		}
		
		public SteeringComponent() : this(1)
		{
			
		}
		
		public void update()
		{
			foreach(KeyValuePair<string,ISteeringBehaviour> kvp in Behaviours)
			{
				
			}
		}
		
		public void add_behaviour(string behaviourName, ISteeringBehaviour behaviour)
		{
			_behaviours.Add(behaviourName,behaviour);
		}
		
		/// <summary>
		/// Replaces the behaviour's whole target list with the single given entity, so seeking or
		/// fleeing then follows only that one entity.
		/// </summary>
		public void set_target(string behaviour, Base.Entity target)
		{
			if(_behaviours.ContainsKey(behaviour))
			{
				_behaviours[behaviour].Targets.Clear();
				_behaviours[behaviour].Targets.Add(target);
			}
		}
		
		public void add_target(string behaviour, Base.Entity target)
		{
			if(_behaviours.ContainsKey(behaviour))
			{
				_behaviours[behaviour].Targets.Add(target);
			}
		}
		
		public void add_targets(string behaviour, List<Base.Entity> targets)
		{
			if(_behaviours.ContainsKey(behaviour))
			{
				_behaviours[behaviour].Targets.AddRange(targets);
			}
		}
	}
}
