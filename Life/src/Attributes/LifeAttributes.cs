/*
 * Concrete attributes that LifeComponent advances on every update by adding VariationRate to
 * Current. Health stores Current without bounds and checks its limits only when Min is assigned.
 * At that point it raises its min or max notification, if a handler is attached and the stored
 * value already sits at or past that limit. Age instead clamps every Current assignment into [Min,
 * Max], so repeated updates stop at the edge rather than running past it. Both keep the threshold
 * list they are given without reading it.
 */
using System.Collections.Generic;

namespace Life.Attributes
{
    public class Health : IAttribute
    {
        private float _current;
        private float _min;
        private float _max;
        private float _variationRate;
        private List<float> _thresholds;
        private event Events.ThresHoldEventDelegate _healthMinReached;
        private event Events.ThresHoldEventDelegate _healthMaxReached;

        public float Current { get { return _current; } set { _current = value; } }
        public float Max { get { return _max; } set { _max = value; } }
        /// <summary>
        /// The two checks run independently, so when Min, Max and Current are all equal both
        /// notifications fire; changing Max or Current alone raises nothing.
        /// </summary>
        public float Min { get { return _min; } set { 
                _min = value;

                if (_current <= _min && _healthMinReached != null)
                {
                    _healthMinReached(new Events.ThreshHoldEventArg(_current));
                }
                if (_current >= _max && _healthMaxReached != null)
                {
                    _healthMaxReached(new Events.ThreshHoldEventArg(_current));
                }
            } 
        }
        public float VariationRate { get { return _variationRate; } set { _variationRate = value; } }
        public List<float> ThreshHolds { get { return _thresholds; } set { _thresholds = value; } }

        public Health(float current, float min, float max, float variationRate, List<float> thresholds)
        {
            _current = current;
            _min = min;
            _max = max;
            _variationRate = variationRate;
            _thresholds = thresholds;
        }
    }

    public enum LifeStage { egg, larvae, adult }

    public class Age : IAttribute
    {
        private float _current;
        private float _min;
        private float _max;
        private float _variationRate;

        private List<float> _thresholds;
        private List<LifeStage> _lifeStages;

       
        /// <summary>
        /// Min is tested before Max, so if Min exceeds Max the value ends at Max. Example with Min
        /// 0, Max 10 and VariationRate 1: 9.5 becomes 10.5 on the next update and is stored as 10;
        /// -3 would be stored as 0.
        /// </summary>
        public float Current { get { return _current; } set { _current = value;

                if (_current <= _min) _current = _min;
                if (_current >= _max) _current = _max;
            } 
        }
        public float Max { get { return _max; } set { _max = value; } }
        public float Min { get { return _min; } set { _min = value; } }
        public float VariationRate { get { return _variationRate; } set { _variationRate = value; } }
        public List<float> ThreshHolds { get { return _thresholds; } set { _thresholds = value; } }


        public Age(float current, float min, float max, float variationRate, List<float> thresholds)
        {
            _current = current;
            _min = min;
            _max = max;
            _variationRate = variationRate;
            _thresholds = thresholds;

            _lifeStages = new List<LifeStage>();
            _lifeStages.Add(LifeStage.egg);
            _lifeStages.Add(LifeStage.larvae);
            _lifeStages.Add(LifeStage.adult);
        }
    }
}
