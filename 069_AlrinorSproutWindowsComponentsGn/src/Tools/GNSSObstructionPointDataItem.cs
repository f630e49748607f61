/*
 * Keeps one obstruction point's azimuth and elevation, converted from the given unit with ToAngle
 * into an internal angle unit, and exposes them both as raw values and as grads. The grads
 * properties convert and pass through the raw setters. Those setters ignore changes within 1e-09,
 * keep the value they replace for a one-step undo, and notify for both views. Revert restores the
 * kept values.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    public sealed partial class GNSSObstructionPointDataItem : PropertyChangedBase
    {
        /// <summary>
        /// Holds the raw azimuth that was current before the last accepted change, which Revert
        /// restores.
        /// </summary>
        private double previousRawAzimuth;

        private double previousRawElevation;

        private double rawAzimuth;

        private double rawElevation;
        
        public GNSSObstructionPointDataItem(double rawAzimuth, double rawElevation, AngularUnit angularUnit = AngularUnit.DecimalDegrees)
        {
            this.rawAzimuth = rawAzimuth.ToAngle(angularUnit);
            this.rawElevation = rawElevation.ToAngle(angularUnit);
            // Starting the kept values equal to the current ones makes a Revert before any edit
            // change nothing.
            previousRawAzimuth = this.rawAzimuth;
            previousRawElevation = this.rawElevation;
        }

        public double Azimuth
        {
            get => RawAzimuth.ToAngleInUnit(AngularUnit.Grads);

            set
            {
                var azimuthInRad = value.ToAngle(AngularUnit.Grads);
                // The tolerance check stops a grads round trip from counting as an edit, which
                // would overwrite the value kept for Revert.
                if (RawAzimuth.AlmostEqual(azimuthInRad, 1e-09))
                    return;
                RawAzimuth = azimuthInRad;
            }
        }

        public double Elevation
        {
            get => RawElevation.ToAngleInUnit(AngularUnit.Grads);

            set
            {
                var elevationInRad = value.ToAngle(AngularUnit.Grads);
                if (RawElevation.AlmostEqual(elevationInRad, 1e-09))
                    return;
                RawElevation = elevationInRad;
            }
        }

        public double RawAzimuth
        {
            get => rawAzimuth;

            set
            {
                if (rawAzimuth.AlmostEqual(value, 1e-09))
                    return;
                
                // Only one level of undo exists, because each accepted change replaces the kept
                // value.
                previousRawAzimuth = rawAzimuth;
                rawAzimuth = value;
                NotifyOfPropertyChange(nameof(RawAzimuth));
                // Azimuth is derived from RawAzimuth, so bindings to both must refresh.
                NotifyOfPropertyChange(nameof(Azimuth));
            }
        }

        public double RawElevation
        {
            get => rawElevation;

            set
            {
                if (rawElevation.AlmostEqual(value, 1e-09))
                    return;

                previousRawElevation = rawElevation;
                rawElevation = value;
                NotifyOfPropertyChange(nameof(RawElevation));
                NotifyOfPropertyChange(nameof(Elevation));
            }
        }

        internal void Revert()
        {
            // The fields are written directly and the kept values are not updated, so a second
            // Revert leaves both angles as they are. Refresh then notifies for every property.
            rawAzimuth = previousRawAzimuth;
            rawElevation = previousRawElevation;
            Refresh();
        }
    }
}
