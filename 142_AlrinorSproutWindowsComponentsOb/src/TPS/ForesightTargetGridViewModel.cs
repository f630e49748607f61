/*
 * Turns one total-station foresight target into a grid row. Update copies the target's reduced
 * observation into properties, or sets them all to NaN when the reduced data or the application is
 * missing. Angles, distances and the set count go through NotifyWithSetIfChanged. Standard
 * deviations go straight into fields and raise no notification from Update. The target's position
 * and its object reference are handed to FastLazy as factories, and their .Value is read only by
 * the ordinate properties and ERef.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Linq;

    /// <summary>
    /// View model for foresight targets grid.
    /// </summary>
    internal sealed partial class ForesightTargetGridViewModel : DomainItemViewModel
    {
        #region properties
        public double AngleRight
        {
            get => this.angleRight;
            private set => this.NotifyWithSetIfChanged(ref this.angleRight, value);
        }

        public double Azimuth
        {
            get => this.azimuth;
            private set => this.NotifyWithSetIfChanged(ref this.azimuth, value);
        }

        /// <summary>
        /// This is null until Update has succeeded, and again after a reset.
        /// </summary>
        public override IObjectReference ERef => this.objectReference?.Value;

        /// <summary>
        /// If no position has been built yet, this returns NaN rather than throwing; the second and
        /// third ordinates do the same.
        /// </summary>
        public double FirstOrdinate => this.extendedPosition == null ? double.NaN : this.extendedPosition.Value.FirstValue;

        public double HeightDifference
        {
            get => this.heightDifference;
            private set => this.NotifyWithSetIfChanged(ref this.heightDifference, value);
        }

        public double HorizontalAngle
        {
            get => this.horizontalAngle;
            private set => this.NotifyWithSetIfChanged(ref this.horizontalAngle, value);
        }

        /// <summary>
        /// Gets the horizontal distance.
        /// </summary>
        public double HorizontalDistance
        {
            get => this.horizontalDistance;
            private set => this.NotifyWithSetIfChanged(ref this.horizontalDistance, value);
        }

        /// <summary>
        /// Gets the sd horizontal angle.
        /// </summary>
        public double SdHorizontalAngle => this.sdHorizontalAngle;

        /// <summary>
        /// These standard-deviation values are set as fields in Update, with no change notification
        /// of their own.
        /// </summary>
        public double SdHorizontalDistance => this.sdHorizontalDistance;

        public double SdSlopeDistance => this.sdSlopeDistance;

        public double SdVerticalAngle => this.sdVerticalAngle;

        public double SecondOrdinate => this.extendedPosition == null ? double.NaN : this.extendedPosition.Value.SecondValue;

        public int SetCount
        {
            get => this.setCount;
            private set => this.NotifyWithSetIfChanged(ref this.setCount, value);
        }

        public double SlopeDistance
        {
            get => this.slopeDistance;
            private set => this.NotifyWithSetIfChanged(ref this.slopeDistance, value);
        }

        public double ThirdOrdinate => this.extendedPosition == null ? double.NaN : this.extendedPosition.Value.ThirdValue;

        /// <summary>
        /// Gets the vertical angle.
        /// </summary>
        public double VerticalAngle
        {
            get => this.verticalAngle;
            private set => this.NotifyWithSetIfChanged(ref this.verticalAngle, value);
        }
        #endregion

        #region methods privat
        /// <summary>
        /// This refreshes every displayed value from the target and the application. Either all
        /// derived values are set, or all are cleared to NaN and the lazy position and reference
        /// are dropped.
        /// </summary>
        private void Update()
        {
            // The null-conditional makes a missing target take the same reset path as missing
            // reduced data.
            var reduced = this.target?.Reduced;

            if (reduced == null || this.application == null)
            {
                this.HorizontalAngle = double.NaN;
                this.AngleRight = double.NaN;
                this.Azimuth = double.NaN;
                this.VerticalAngle = double.NaN;
                this.sdHorizontalAngle = double.NaN;
                this.sdVerticalAngle = double.NaN;
                this.HorizontalDistance = double.NaN;
                this.SlopeDistance = double.NaN;
                this.sdHorizontalDistance = double.NaN;
                this.sdSlopeDistance = double.NaN;
                this.HeightDifference = double.NaN;
                this.extendedPosition = null;
                // Cleared here, so ERef returns null until the next successful update.
                this.objectReference = null;

                return;
            }

            // A NaN orientation shows the raw horizontal reading. Otherwise the orientation is
            // taken off it: a reading of 120 with orientation 30 goes through Angle.Subtract(120,
            // 30).
            this.HorizontalAngle = double.IsNaN(this.application.ReducedOrientation)
                ? reduced.HorizontalAngle
                : Angle.Subtract(reduced.HorizontalAngle, this.application.ReducedOrientation);
            this.AngleRight = reduced.AngleRight();
            this.Azimuth = reduced.Azimuth();
            this.VerticalAngle = reduced.VerticalAngle;
            this.SlopeDistance = reduced.SlopeDistance;
            this.sdHorizontalAngle = reduced.SdHorizontalAngle;
            this.sdVerticalAngle = reduced.SdVerticalAngle;
            this.sdHorizontalDistance = reduced.SdHorizontalDistance;
            this.sdSlopeDistance = reduced.SdSlopeDistance;
            // Only active observations count, so three observations with two active give a
            // SetCount of 2.
            this.SetCount = this.target.Observations.Count(o => o.IsActive);
            this.HorizontalDistance = reduced.HorizontalDistance;
            this.HeightDifference = reduced.HeightDifference();
            // The factory reads this.target.Reduced again at evaluation time, not the local
            // captured above, and uses the document context's perspective.
            this.extendedPosition = new FastLazy<ExtendedPosition>(
                () => new ExtendedPosition(this.target.Reduced.TargetTechnicalPoint(), this.Context.DocumentContext.Perspective));

            // The indices are fixed now, so the reference later finds the target by position:
            // application index1, then foresight index2. It does not hold the target object.
            var index1 = this.setup.MeasureForesightApplications.IndexOf(this.application);
            var index2 = this.application.Foresights.IndexOf(this.target);
            // The cast of setup to Dom.Tps.TPSInstrumentSetup happens only when the factory runs,
            // not during Update.
            this.objectReference = new FastLazy<ObjectReference<Dom.Tps.TPSInstrumentSetup, ITPSMeasureForesightTarget>>(
                () => ObjectReference.Create<Dom.Tps.TPSInstrumentSetup, ITPSMeasureForesightTarget>(
                    (Dom.Tps.TPSInstrumentSetup)this.setup,
                    setup => setup.MeasureForesightApplications[index1].Foresights[index2]));
        }
        #endregion
    }
}
