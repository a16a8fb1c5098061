/*
 * Need that behaves like Lust but clamps with inclusive comparisons and exposes its four
 * notifications as public events that add or remove handlers on the private fields. LifeComponent
 * steps Current by VariationRate on each update. The setter clamps the value into [Min, Max], then
 * raises threshold notifications for any attached handlers. IsSatisfied switches the step between
 * IncreaseRate and the negated DecreaseRate.
 */
namespace Life.Needs
{
    public class NutrientThresHoldEventArg : Life.Events.ThreshHoldEventArg
    {
        public NutrientThresHoldEventArg(float value) : base(value)
        {
        }
    }

    public delegate void NutrientThresHoldEventDelegate(NutrientThresHoldEventArg h);

    public class Nutrient : INeed
    {
        private float _current;
        private float _min;
        private float _max;
        private bool _isSatisfied;
        
        private float _increaseRate;
        private float _decreaseRate;
        private float _variationRate;

        private float _minThreshold;
        private float _maxThreshold;
        
        private event NutrientThresHoldEventDelegate _nutrientMinThresholdReached;
        private event NutrientThresHoldEventDelegate _nutrientMaxThresholdReached;
        private event NutrientThresHoldEventDelegate _nutrientMinReached;
        private event NutrientThresHoldEventDelegate _nutrientMaxReached;

        /// <summary>
        /// Because the limit checks use &gt;= and &lt;=, landing exactly on Max or Min also fires
        /// the reached notification, and it keeps firing on each update while the value stays
        /// pinned there. Example with Min 0, Max 100, IncreaseRate 5 and Current 95: the next
        /// update stores 100 and raises max-reached with 100; the one after computes 105, stores
        /// 100 and raises it again.
        /// </summary>
        public float Current { get { return _current; } set {
                _current = value;

                if (_current >= _max)
                {
                    _current = _max;
                    if (_nutrientMaxReached != null)
                    {
                        _nutrientMaxReached(new NutrientThresHoldEventArg(_current));    
                    }
                }
                // Runs after the max clamp, so if Min is above Max the value ends at Min and both
                // reached notifications can fire in one assignment.
                if (_current <= _min)
                {
                    _current = _min;
               
                    if (_nutrientMinReached != null)
                    {
                        _nutrientMinReached(new NutrientThresHoldEventArg(_current));
                    }
                }

                // Threshold checks read the already clamped value, so with Min below Max a
                // MaxThreshold above Max is never reached.
                if (_current >= _maxThreshold && _nutrientMaxThresholdReached != null)
                {
                    _nutrientMaxThresholdReached(new NutrientThresHoldEventArg(_current));
                }
                if (_current <= _minThreshold && _nutrientMinThresholdReached != null)
                {
                    _nutrientMinThresholdReached(new NutrientThresHoldEventArg(_current));
                }
            }
        }
        public float Max { get { return _max; } set { _max = value; } }
        public float Min { get { return _min; } set { _min = value; } }
        public bool IsSatisfied { 
            get { return _isSatisfied; } 
            set 
            { 
                _isSatisfied = value;
            
                if (_isSatisfied)
                {
                    // Negated so that adding VariationRate in LifeComponent lowers Current by
                    // DecreaseRate.
                    _variationRate = -_decreaseRate;
                }
                else
                {
                    _variationRate = _increaseRate;
                }
            } 
        }

        public float IncreaseRate { get { return _increaseRate; } set { _increaseRate = value; } }
        public float DecreaseRate { get { return _decreaseRate; } set { _decreaseRate = value; } }
        public float VariationRate { get { return _variationRate; } set { _variationRate = value; } }

        public float MinThreshold { get { return _minThreshold; } set { _minThreshold = value; } }
        public float MaxThreshold { get { return _maxThreshold; } set { _maxThreshold = value; } }

        public event NutrientThresHoldEventDelegate NutrientMinThresholdReached { add { _nutrientMinThresholdReached += value; } remove { _nutrientMinThresholdReached -= value; } }
        public event NutrientThresHoldEventDelegate NutrientMaxThresholdReached { add { _nutrientMaxThresholdReached += value; } remove { _nutrientMaxThresholdReached -= value; } }
        public event NutrientThresHoldEventDelegate NutrientMinReached { add { _nutrientMinReached += value; } remove { _nutrientMinReached -= value; } }
        public event NutrientThresHoldEventDelegate NutrientMaxReached { add { _nutrientMaxReached += value; } remove { _nutrientMaxReached -= value; } }

        /// <summary>
        /// Fields are written directly, so the starting current is neither clamped nor reported;
        /// IsSatisfied stays false and the first step is IncreaseRate.
        /// </summary>
        public Nutrient(float current, float min, float max, float increaseRate, float decreaseRate, float minThreshold, float maxThreshold)
        {
            _current = current;
            _min = min;
            _max = max;
            _increaseRate = increaseRate;
            _decreaseRate = decreaseRate;
            _minThreshold = minThreshold;
            _maxThreshold = maxThreshold;
            _variationRate = _increaseRate;
        }
    }
}
