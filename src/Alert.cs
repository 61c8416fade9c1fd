/*
 * Represents one alert result as a class, a reason and, for threshold alerts only, the boundary
 * that was exceeded. Each static factory builds one of these combinations, and Boundary stays null
 * unless ThresholdExceeded is called.
 */
namespace checkCIF_DFT
{
    class Alert
    {
        public AlertClass Class { get; set; }
        public AlertReason Reason { get; set; }
        /// <summary>
        /// Set only by ThresholdExceeded; it holds the tier boundary the value passed, not the
        /// value itself.
        /// </summary>
        public float? Boundary { get; set; }

        public static Alert NoProblem()
        {
            return new Alert
            {
                Class = AlertClass.NoProblem,
                Reason = AlertReason.None
            };
        }

        public static Alert ThresholdExceeded(AlertClass alertClass, float boundary)
        {
            return new Alert
            {
                Class = alertClass,
                Reason = AlertReason.ThresholdExceeded,
                Boundary = boundary
            };
        }

        public static Alert Raised(AlertClass alertClass, AlertReason reason)
        {
            return new Alert
            {
                Class = alertClass,
                Reason = reason
            };
        }
    }
}
