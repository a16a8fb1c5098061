using System;
using System.Collections.Generic;

namespace Environment.CellTypes
{
    /// <summary>
    /// Heat-exchanging cell. It starts at -5 and is not an emitter.
    /// </summary>
    public class PhysicsCell : ICell
    {
        private Material _material;
        private List<ICell> _neighbours;
        private bool _isEmiter;

        public Material Material
        {
            get { return _material; }
            set { _material = value; }
        }
        public bool IsEmiter
        {
            get { return _isEmiter; }
            set { _isEmiter = value; }
        }

        public PhysicsCell()
        {
            _material = new Material(-5);
            _neighbours = new List<ICell>();
            _isEmiter = false;
        }


        /// <summary>
        /// Exchanges heat with each neighbour, writing only to NewHeat, so results depend on Heat
        /// values from before the step.
        /// </summary>
        public void update()
        {
            // The cast throws if any neighbour is not a PhysicsCell.
            foreach (PhysicsCell neigbour in Neigbours)
            {
                float f = Material.Heat - neigbour.Material.Heat;
                // The flow is limited to an eighth of the size of either heat. With own heat 40 and
                // neighbour heat 8, the raw 32 is clamped to 5.
                f = clamp(f, -Math.Abs(neigbour.Material.Heat) / 8, Math.Abs(Material.Heat) / 8);
                // Each side shifts by half the flow minus 5.5. With f = 5 this cell gains 3 and
                // the neighbour loses 3.
                if (!_isEmiter) Material.NewHeat -= f / 2 - 5.5f;
                // Emitters never take NewHeat changes from the exchange on either side.
                if (!neigbour.IsEmiter) neigbour.Material.NewHeat += f / 2 -5.5f ;
                
            }
        }

        /// <summary>
        /// Keeps value between min and max.
        /// </summary>
        public float clamp(float value, float min, float max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            else
                return value;
        }

        /// <summary>
        /// These helpers change Heat, and through it NewHeat within its -100 to 100 range.
        /// </summary>
        public void increase_heat(float value)
        {
            _material.Heat += value;
        }

        public void decrease_heat(float value)
        {
            _material.Heat -= value;
        }
        public List<ICell> Neigbours
        {
            get
            {
                return _neighbours;
            }
            set
            {
                _neighbours = value;
            }
        }
        /// <summary>
        /// Throws on every call. Use Add_Neighbour.
        /// </summary>
        public void Set_Neighbours(List<ICell> cells)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void Add_Neighbour(ICell cell)
        {
            _neighbours.Add(cell);
        }
    }

}
