using System;

namespace Environment
{
    public class Material
    {
        private float _heat;
        private float _newHeat;

        /// <summary>
        /// Heat has no limit of its own. Setting it also sets NewHeat, so the next commit keeps
        /// it, bounded through the -100 to 100 range of NewHeat.
        /// </summary>
        public float Heat
        {
            get { return _heat; }
            set { _heat = value; NewHeat = value; }
        }
        public float NewHeat
        {
            get { return _newHeat; }
            set
            {
                // Values outside -100 to 100 are ignored without error, and the previous NewHeat
                // stays in place.
                if (value <= 100 && value >= -100)
                {
                    _newHeat = value;
                }
            }
        }

        public Material(float heat)
        {
            _heat = heat;
            _newHeat = heat;
        }


    }
}
