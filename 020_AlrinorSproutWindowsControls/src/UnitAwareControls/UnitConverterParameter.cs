/*
 * Holds one display unit and one precision count for each of nine kinds of quantity: angle, area,
 * grade, latitude/longitude, length, pressure, slope, temperature and volume. Each is a plain
 * get/set pair with no validation. Two instances compare equal by value over all eighteen of these
 * settings. The copy constructor and CopyFrom fill one instance from another by handing the work
 * to the shared clone factory rather than assigning fields one by one.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;

    public sealed class UnitConverterParameter : SharedParameter, IEquatable<UnitConverterParameter>
    {
        /// <summary>
        /// Each unit field is paired with the int precision field after it. Grade and slope share
        /// the SlopeUnit type, and angle and latitude/longitude share AngularUnit, yet each of
        /// these settings is stored, set and compared on its own.
        /// </summary>
        private AngularUnit angularUnit;
        private int angularUnitPrec;
        private AreaUnit areaUnit;
        private int areaUnitPrec;
        private SlopeUnit gradeUnit;
        private int gradeUnitPrec;
        private AngularUnit latitudeLongitudeUnit;
        private int latitudeLongitudeUnitPrec;
        private LinearUnit linearUnit;
        private int linearUnitPrec;
        private PressureUnit pressureUnit;
        private int pressureUnitPrec;
        private SlopeUnit slopeUnit;
        private int slopeUnitPrec;
        private TemperatureUnit temperatureUnit;
        private int temperatureUnitPrec;
        private VolumeUnit volumeUnit;
        private int volumeUnitPrec;

        /// <summary>
        /// Leaves every unit at its enum default and every precision at zero.
        /// </summary>
        public UnitConverterParameter()
        {
        }

        /// <summary>
        /// Delegates to CopyFrom, so a null source throws ArgumentNullException and no populated
        /// instance results.
        /// </summary>
        public UnitConverterParameter(UnitConverterParameter other)
        {
            this.CopyFrom(other);
        }

        public AngularUnit AngularUnit
        {
            get => this.angularUnit;
            set => this.angularUnit = value;
        }

        /// <summary>
        /// The precision setters store any int, including zero or negative values, without a range
        /// check.
        /// </summary>
        public int AngularUnitPrecision
        {
            get => this.angularUnitPrec;
            set => this.angularUnitPrec = value;
        }

        public AreaUnit AreaUnit
        {
            get => this.areaUnit;
            set => this.areaUnit = value;
        }

        public int AreaUnitPrecision
        {
            get => this.areaUnitPrec;
            set => this.areaUnitPrec = value;
        }

        public SlopeUnit GradeUnit
        {
            get => this.gradeUnit;
            set => this.gradeUnit = value;
        }

        public int GradeUnitPrecision
        {
            get => this.gradeUnitPrec;
            set => this.gradeUnitPrec = value;
        }

        public AngularUnit LatitudeLongitudeUnit
        {
            get => this.latitudeLongitudeUnit;
            set => this.latitudeLongitudeUnit = value;
        }

        public int LatitudeLongitudeUnitPrecision
        {
            get => this.latitudeLongitudeUnitPrec;
            set => this.latitudeLongitudeUnitPrec = value;
        }

        public LinearUnit LinearUnit
        {
            get => this.linearUnit;
            set => this.linearUnit = value;
        }

        public int LinearUnitPrecision
        {
            get => this.linearUnitPrec;
            set => this.linearUnitPrec = value;
        }

        public PressureUnit PressureUnit
        {
            get => this.pressureUnit;
            set => this.pressureUnit = value;
        }

        public int PressureUnitPrecision
        {
            get => this.pressureUnitPrec;
            set => this.pressureUnitPrec = value;
        }

        public SlopeUnit SlopeUnit
        {
            get => this.slopeUnit;
            set => this.slopeUnit = value;
        }

        public int SlopeUnitPrecision
        {
            get => this.slopeUnitPrec;
            set => this.slopeUnitPrec = value;
        }

        public TemperatureUnit TemperatureUnit
        {
            get => this.temperatureUnit;
            set => this.temperatureUnit = value;
        }

        public int TemperatureUnitPrecision
        {
            get => this.temperatureUnitPrec;
            set => this.temperatureUnitPrec = value;
        }

        public VolumeUnit VolumeUnit
        {
            get => this.volumeUnit;
            set => this.volumeUnit = value;
        }

        public int VolumeUnitPrecision
        {
            get => this.volumeUnitPrec;
            set => this.volumeUnitPrec = value;
        }

        /// <summary>
        /// Returns false when left is null, so two null arguments compare unequal. Otherwise the
        /// result is left's instance Equals, which also answers false for a null right.
        /// </summary>
        public static bool Equals(UnitConverterParameter left, UnitConverterParameter right)
        {
            return left != null && left.Equals(right);
        }

        /// <summary>
        /// Only the eighteen fields declared in this class are compared, and nothing from the
        /// SharedParameter base takes part. A null other yields false before any field is read.
        /// </summary>
        public bool Equals(UnitConverterParameter other)
        {
            return other != null && this.AngularUnit == other.AngularUnit && this.AngularUnitPrecision == other.AngularUnitPrecision && this.AreaUnit == other.AreaUnit && this.AreaUnitPrecision == other.AreaUnitPrecision && this.GradeUnit == other.GradeUnit && this.GradeUnitPrecision == other.GradeUnitPrecision && this.LatitudeLongitudeUnit == other.LatitudeLongitudeUnit && this.LatitudeLongitudeUnitPrecision == other.LatitudeLongitudeUnitPrecision && this.LinearUnit == other.LinearUnit && this.LinearUnitPrecision == other.LinearUnitPrecision && this.PressureUnit == other.PressureUnit && this.PressureUnitPrecision == other.PressureUnitPrecision && this.SlopeUnit == other.SlopeUnit && this.SlopeUnitPrecision == other.SlopeUnitPrecision && this.TemperatureUnit == other.TemperatureUnit && this.TemperatureUnitPrecision == other.TemperatureUnitPrecision && this.VolumeUnit == other.VolumeUnit && this.VolumeUnitPrecision == other.VolumeUnitPrecision;
        }

        public UnitConverterParameter CopyFrom(UnitConverterParameter other)
        {
            // A null source is rejected up front so the clone call never receives it.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Copying an instance onto itself is skipped, and the method still returns this.
            if (!object.ReferenceEquals(this, other))
            {
                // A fresh CloningContext is created on every call, and the actual member copying
                // is left to CloneFactory.Default.
                CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
            }

            // Returning this lets callers chain, as in new
            // UnitConverterParameter().CopyFrom(source).
            return this;
        }
    }
}
