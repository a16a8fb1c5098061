/*
 * Payload and handler signature for threshold notifications; the argument carries the value that
 * triggered the notification.
 */
namespace Life.Events
{
    public class ThreshHoldEventArg
    {
        private float _value;

        public float Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public ThreshHoldEventArg(float value)
        {
            _value = value;
        }
    }

    public delegate void ThresHoldEventDelegate(ThreshHoldEventArg t);
}
