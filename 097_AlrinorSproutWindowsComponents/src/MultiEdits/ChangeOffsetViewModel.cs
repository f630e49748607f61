/*
 * Holds the state of an edit screen for an offset given as three distances (cross, height and
 * length), plus the display precision and the linear unit they are shown in. Each setter stores a
 * new value and raises a property change only when it differs from the stored one. The three
 * distances are compared with MathPrecision.AlmostEqual, while precision and unit use exact
 * inequality. Validation, Accept and Cancel come from ChangeScreen.
 */
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal class ChangeOffsetViewModel : ChangeScreen
    {
        #region Private fields
        private double crossValue;
        private double heightValue;
        private double lengthValue;
        private int precision;
        private LinearUnit unit;
        #endregion Private fields

        #region Constructor
        public ChangeOffsetViewModel()
        {
            // Writing the field directly sets meters as the starting unit without raising a change
            // notification during construction.
            unit = LinearUnit.Meter;
        }
        #endregion Constructor

        #region Properties
        public double CrossValue
        {
            get
            { return crossValue; }
            set
            {
                // A new value close enough to the stored one to count as equal is dropped, so
                // neither the field nor any binding changes.
                if (!MathPrecision.AlmostEqual(value, crossValue))
                {
                    crossValue = value;
                    NotifyOfPropertyChange(() => CrossValue);
                }
            }
        }

        public double HeightValue
        {
            get
            { return heightValue; }
            set
            {
                if (!MathPrecision.AlmostEqual(value, heightValue))
                {
                    heightValue = value;
                    NotifyOfPropertyChange(() => HeightValue);
                }
            }
        }

        public double LengthValue
        {
            get
            { return lengthValue; }
            set
            {
                if (!MathPrecision.AlmostEqual(value, lengthValue))
                {
                    lengthValue = value;
                    NotifyOfPropertyChange(() => LengthValue);
                }
            }
        }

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
        #endregion Properties

    }
}
