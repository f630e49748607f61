/*
 * Wraps a GNSS instrument setup and exposes tilt and heading figures derived from its attitude and
 * technical point. The first read of TiltInfo, or of any property built on it, schedules
 * ComputeTiltInfo on a task and returns TiltInfo.NaN at once. That task stores a result under
 * tiltInfoSync, sets IsTiltCalculated and calls Refresh so readers can fetch the real values.
 * MaximumTilt is read straight from the attitude data and never starts the computation.
 */
namespace Alrinor.Sprout.Dom.Extended.GNSS
{
    using System;
    using System.Threading;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Workspace;

    public class ExtendedGNSSInstrumentSetup : ExtendedDomainObject
    {
        private readonly IGNSSInstrumentSetup gnssInstrumentSetup;
        /// <summary>
        /// Makes ComputeTiltInfo runs take turns, since each read of TiltInfo before a value is
        /// stored can start another task.
        /// </summary>
        private readonly object tiltInfoSync = new object();
        private bool isTiltCalculated;
        /// <summary>
        /// Null means no computation has stored anything yet; once set, it holds either a computed
        /// result or TiltInfo.NaN.
        /// </summary>
        private TiltInfo? tiltInfoValue;

        public ExtendedGNSSInstrumentSetup(IGNSSInstrumentSetup gnssInstrumentSetup, IPerspective perspective)
            : base(perspective)
        {
            this.gnssInstrumentSetup = gnssInstrumentSetup ?? throw new ArgumentNullException(nameof(gnssInstrumentSetup));
        }

        public double Heading => this.TiltInfo.Heading;

        public double HeadingStandardDeviation => this.TiltInfo.HeadingStandardDeviation;

        /// <summary>
        /// NaN when the setup has no attitude info; this does not go through TiltInfo.
        /// </summary>
        public double MaximumTilt => this.gnssInstrumentSetup.AttitudeInfo?.MaximumTilt ?? double.NaN;

        public double Tilt => this.TiltInfo.Tilt;

        public double TiltDirection => this.TiltInfo.TiltDirection;

        public double TiltDirectionStandardDeviation => this.TiltInfo.TiltDirectionStandardDeviation;

        public TiltInfo TiltInfo
        {
            get
            {
                if (!this.tiltInfoValue.HasValue)
                {
                    // Lazy load Tilt Info in a different thread otherwise we get stuck.
                    System.Threading.Tasks.Task.Factory.StartNew(this.ComputeTiltInfo).ContinueWithErrorLogging();
                    return TiltInfo.NaN;
                }

                return this.tiltInfoValue.Value;
            }
        }

        public bool IsTiltCalculated
        {
            get => this.isTiltCalculated;

            private set
            {
                this.isTiltCalculated = value;
            }
        }

        public double TiltStandardDeviation => this.TiltInfo.TiltStandardDeviation;

        private void ComputeTiltInfo()
        {
            var locked = false;
            try
            {
                Monitor.Enter(this.tiltInfoSync, ref locked);

                // Stored first so the getter sees a value and stops scheduling tasks. It stays NaN
                // when attitude info or the technical point is missing or the calculation fails.
                this.tiltInfoValue = TiltInfo.NaN;
                if (this.gnssInstrumentSetup?.AttitudeInfo is not null)
                {
                    if (this.gnssInstrumentSetup.TechnicalPoint is not null)
                    {
                        if (Numerics.TryCalculateTiltInfo(
                            this.TransformationSetProvider,
                            new DataSourcedPosition(this.gnssInstrumentSetup.TechnicalPoint),
                            this.gnssInstrumentSetup.AttitudeInfo.Attitude,
                            this.gnssInstrumentSetup.AttitudeInfo.AttitudeQuality,
                            out var tiltInfo))
                        {
                            this.tiltInfoValue = tiltInfo;
                        }
                    }
                }

                // Set after every attempt, so true means the computation finished, not that it
                // produced numbers; the values may still be NaN.
                this.IsTiltCalculated = true;
                this.Refresh();
            }
            finally
            {
                // Exit only if Enter actually took the lock, as recorded in locked.
                if (locked)
                {
                    Monitor.Exit(this.tiltInfoSync);
                }
            }
        }
    }
}
