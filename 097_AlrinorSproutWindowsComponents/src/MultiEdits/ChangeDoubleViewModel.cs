/*
 * Holds the state of an edit screen for one number: the value, a fallback value, the display
 * precision, a text and a linear unit. Each setter stores the new value and raises a property
 * change only when it differs from the stored one. The two doubles are compared with
 * MathPrecision.AlmostEqual instead of exact equality, so tiny floating-point differences raise no
 * event. Validation and closing come from ChangeScreen.
 */
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal sealed class ChangeDoubleViewModel : ChangeScreen
    {
        #region Private fields
        private double doubleValue;
        private double fallbackValue;
        private int precision;
        private string text;
        private LinearUnit unit;
        #endregion Private fields

        #region Constructor
        /// <summary>
        /// Every field keeps its default value. Unlike ChangeOffsetViewModel, no unit is preset
        /// here, so Unit holds the default value of LinearUnit until it is set.
        /// </summary>
        public ChangeDoubleViewModel()
        {
        }
        #endregion Constructor

        #region Properties
        public int Precision
        {
            get
            { return precision; }
            set
            {
                if (precision != value)
                {
                    precision = value;
                    NotifyOfPropertyChange(() => Precision);
                }
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    NotifyOfPropertyChange(() => Text);
                }
            }
        }

        public LinearUnit Unit
        {
            get
            { return unit; }
            set
            {
                if (unit != value)
                {
                    unit = value;
                    NotifyOfPropertyChange(() => Unit);
                }
            }
        }

        public double Value
        {
            get { return doubleValue; }
            set
            {
                if (!MathPrecision.AlmostEqual(value, doubleValue))
                {
                    doubleValue = value;
                    NotifyOfPropertyChange(() => Value);
                }
            }
        }

        public double FallbackValue
        {
            get { return fallbackValue; }
            set
            {
                if (!MathPrecision.AlmostEqual(value, fallbackValue))
                {
                    fallbackValue = value;
                    // The property name is passed as a string here rather than as a lambda.
                    // Renaming FallbackValue therefore means updating this literal too, or
                    // bindings will no longer be told of changes.
                    NotifyOfPropertyChange("FallbackValue");
                }
            }
        }
        #endregion Properties

    }
}
