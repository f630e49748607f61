/*
 * Holds settings and running values for adaptive rendering: a target frame rate, the current and
 * targeted render errors, and the last error used in an interactive frame. Still frames use the
 * shared base error, the interactive figure reads the targeted error, and the damping and
 * hysteresis constants are public for callers.
 */
namespace SelviZa.CloudWorx.UIFramework
{
    class DynamicDrawParams
    {
        private double _TargetFrameRate = 0.1;
        private double _CurrentRenderError;
        /// <summary>
        /// Starts at the base error, read once per instance, so later changes to the static
        /// _BaseRenderError do not move existing values.
        /// </summary>
        private double _TargetedRenderError = BaseRenderError;

        public static double _BaseRenderError= 0.5;
        public const double DampingFactor = 0.9;
        public const double FrameRateHysteresis = 0.15;
        private double _LastUsedInteractiveRenderError;

        public static double StillFrameRenderError
        {
            get { return BaseRenderError; }
        }

        public double CurrentInteractiveFrameRenderError
        {
            get { return TargetedRenderError; }
        }

        public double LastInteractiveFrameRenderError
        {
            get { return LastUsedInteractiveRenderError; }
        }

        public static double BaseRenderError
        {
            get { return _BaseRenderError; }
        }

        public double TargetFrameRate
        {
            get { return _TargetFrameRate; }
            set { _TargetFrameRate = value; }
        }

        public double CurrentRenderError
        {
            get { return _CurrentRenderError; }
            set { _CurrentRenderError = value; }
        }

        public double TargetedRenderError
        {
            get { return _TargetedRenderError; }
            set { _TargetedRenderError = value; }
        }

        public double LastUsedInteractiveRenderError
        {
            get { return _LastUsedInteractiveRenderError; }
            set { _LastUsedInteractiveRenderError = value; }
        }
    }
}
