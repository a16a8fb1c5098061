/*
 * Need whose Current is clamped into [Min, Max] on every assignment, with typed notifications for
 * hitting a limit or crossing a threshold. IsSatisfied picks the direction of change: unsatisfied
 * grows by IncreaseRate per update, satisfied shrinks by DecreaseRate. The four notifications are
 * held in private event fields, and each is invoked only when a handler is attached.
 */
namespace Life.Needs
{
    public class LustThresHoldEventArg : Life.Events.ThreshHoldEventArg
    {
        public LustThresHoldEventArg(float value) : base(value)
        {
        }
    }

    public delegate void LustThresHoldEventDelegate(LustThresHoldEventArg l);

    public class Lust : INeed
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

        private event LustThresHoldEventDelegate _lustMinThresholdReached;
        private event LustThresHoldEventDelegate _lustMaxThresholdReached;
        private event LustThresHoldEventDelegate _lustMinReached;
        private event LustThresHoldEventDelegate _lustMaxReached;

        /// <summary>
        /// Limit checks use strict comparisons, so the min or max notification fires only when
        /// clamping actually happened. Threshold checks are inclusive and fire on every assignment
        /// that leaves Current at or past them. Example with Min 0, Max 100 and MaxThreshold 80:
        /// setting 105 stores 100, raises max-reached with 100, then max-threshold with 100;
        /// setting exactly 100 raises only max-threshold.
        /// </summary>
        public float Current { get { return _current; } set {
                _current = value;

                if(_current > _max)
                {
                    _current = _max;
                    if (_lustMaxReached != null)
                    {
                        _lustMaxReached(new LustThresHoldEventArg(_current));    
                    }
                }

                if (_current < _min)
                {
                    _current = _min;
                    if (_lustMinReached != null)
                    {
                        _lustMinReached(new LustThresHoldEventArg(_current));
                    }
                }

                if (_current >= _maxThreshold && _lustMaxThresholdReached != null)
                {
                    _lustMaxThresholdReached(new LustThresHoldEventArg(_current));
                }
                if (_current <= _minThreshold && _lustMinThresholdReached != null)
                {
                    _lustMinThresholdReached(new LustThresHoldEventArg(_current));
                }
            }
        }
        public float Max { get { return _max; } set { _max = value; } }
        public float Min { get { return _min; } set { _min = value; } }
        /// <summary>
        /// Rewrites VariationRate each time it is set, overwriting any value assigned directly to
        /// VariationRate.
        /// </summary>
        public bool IsSatisfied { get { return _isSatisfied; } set { _isSatisfied = value; if(_isSatisfied) _variationRate = -_decreaseRate; else _variationRate = _increaseRate; } }


        public float IncreaseRate { get { return _increaseRate; } set { _increaseRate = value; } }
        public float DecreaseRate { get { return _decreaseRate; } set { _decreaseRate = value; } }
        public float VariationRate { get { return _variationRate; } set { _variationRate = value; } }

        public float MinThreshold { get { return _minThreshold; } set { _minThreshold = value; } }
        public float MaxThreshold { get { return _maxThreshold; } set { _maxThreshold = value; } }

        public Lust(float current, float min, float max, float increaseRate, float decreaseRate, float minThreshold, float maxThreshold)
        {
            _current = current;
            _min = min;
            _max = max;
            _increaseRate = increaseRate;
            _decreaseRate = decreaseRate;
            _minThreshold = minThreshold;
            _maxThreshold = maxThreshold;
            // Starts growing, matching the default false IsSatisfied.
            _variationRate = _increaseRate;
        }
    }
}
