using System;
using System.Collections.Generic;

using Maths.Vectors;
using Steering.Behaviours;

namespace Steering
{
	/// <summary>
	/// Description of SteeringSystem.
	/// </summary>
	public class SteeringSystem
	{
		private int _updates;
		
		private List<Base.Entity> _entitiesToUpdate;
		
		private TimeSpan _elapsedTime;
		private DateTime _startTime;
		private DateTime _endTime;
		
		public List<Base.Entity> EntitiesToUpdate{	get{ return _entitiesToUpdate; } set{ _entitiesToUpdate = value; } }
		public TimeSpan ElapsedTime{ get {return _elapsedTime; } set { _elapsedTime = value; } }
		
		public SteeringSystem()
		{
			_entitiesToUpdate = new List<Base.Entity>();
			_startTime = System.DateTime.Now;
		}
		
		/// <summary>
		/// Always returns a zero vector; the overload taking the entity does the work.
		/// </summary>
		public Vector sum_Forces(SteeringComponent s)
		{
			
			return new Vector();
		}
		
		/// <summary>
		/// Sums the weighted forces of the behaviours for an entity.
		/// </summary>
		public Vector sum_Forces(SteeringComponent s, Base.Entity e)
		{
			Vector force = new Vector();
			// Accumulates the weights to turn the weighted sum into a weighted average.
			float weights = 0.0f;
			
			foreach (KeyValuePair<string,ISteeringBehaviour> kvp in s.Behaviours)
			{
				force += kvp.Value.compute(e);
				weights += kvp.Value.Weight;
			}
			
			// Weights 2 and 1 with forces 2a and 1b give (2a+b)/3. With no behaviours, or weights
			// summing to zero, the sum is left as it is.
			if(weights != 0)
				force /= weights;
			
			// Agility scales the averaged force, so 0.5 halves it.
			return force * s.Agility;
		}
		
		public void update(double elapsedTime)
		{
			//Step 1: Gather behaviours to update
			for(int i=0;i<_entitiesToUpdate.Count;i++)
			{
				Base.Entity e = _entitiesToUpdate[i];
				
				SteeringComponent s   = (SteeringComponent) e.Components["Steering"];
				Physics.PhysicsComponent p = (Physics.PhysicsComponent) e.Components["Physics"];
				Transform.TransformComponent t = (Transform.TransformComponent) e.Components["Transform"];
			
				// Forces are added to the physics forces, which accumulate across updates
				// unless reset elsewhere.
				p.Forces += sum_Forces(s,e);
				// The sum is computed again here, so every behaviour runs twice per entity
				// each update.
				s.Forces = sum_Forces(s,e);
			}
			
			_updates++;
			
			// Timing covers each block of 100 updates; the first block starts at construction.
			if(_updates>=100)
			{
				_endTime  = System.DateTime.Now;
				_elapsedTime = _endTime - _startTime;
				_updates = 0;
				_startTime = System.DateTime.Now;
			}
		}
	}
}
