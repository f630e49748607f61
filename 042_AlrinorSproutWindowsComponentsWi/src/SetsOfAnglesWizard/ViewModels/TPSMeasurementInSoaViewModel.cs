/*
 * Wraps one total-station measurement from a sets-of-angles observation of a target, and exposes
 * its readings, face differences and residuals for data binding. The constructor stores the
 * observation, the target and a 1-based set number, then calls UpdateMeasurement.
 * UpdateMeasurement copies values from the measurement, the observation and the target's reduced
 * values into plain fields. These fields are snapshots, so Refresh must be called after any of
 * those sources change to recompute them and raise change notifications. Flag getters mask their
 * stored flags while flags are ignored, and the face-difference flags are also masked while the
 * observation is inactive.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    public class TPSMeasurementInSoaViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Observation shared with the caller: its IsActive flag gates the face-difference flags
        /// and residuals, and its face differences feed the FaceDifference properties.
        /// </summary>
        private readonly ITPSSetsOfAnglesObservation entity;
        /// <summary>
        /// Holds the set index plus one, so a zero-based index 0 is shown as set 1.
        /// </summary>
        private readonly int setNumber;
        private readonly ITPSSetsOfAnglesTarget target;
        /// <summary>
        /// Computed once from the target in the constructor and never recomputed, even by Refresh.
        /// </summary>
        private readonly string targetId;

        private bool areFaceDifferencesActive;
        private DateTime dateTime;
        private double faceDifferenceHz;
        private double faceDifferenceSlDist;
        private double faceDifferenceV;
        private FaceKind faceKind;
        private string faceKindName;
        private double horizontalAngle;
        private double horizontalDistance;

        private bool isEnabled;
        private bool isFlagIgnored;
        private bool isFlagged;
        private bool isHzFaceDifferenceFlagged;
        private bool isHzResidualFlagged;
        private bool isSlDistFaceDifferenceFlagged;
        private bool isSlDistResidualFlagged;
        private bool isVFaceDifferenceFlagged;
        private bool isVResidualFlagged;
        private double residualHz;
        private double residualSlDist;
        private double residualV;
        private double slopeDistance;
        private ITPSInstrumentMeasurement tpsMeasurement;
        private double verticalAngle;

        /// <summary>
        /// The constructor raises no notifications, because UpdateMeasurement only fills fields.
        /// </summary>
        public TPSMeasurementInSoaViewModel(ITPSSetsOfAnglesTarget target, ITPSSetsOfAnglesObservation entity, ITPSInstrumentMeasurement measurement, int setNumber, bool faceDiffActive)
        {
            this.entity = entity;
            this.setNumber = setNumber + 1;
            this.target = target;
            targetId = TPSSetsOfAnglesNumerics.PointId(this.target);
            // Fills every reading, face-difference and residual field, using NaN where a source is
            // missing.
            UpdateMeasurement(measurement);

            areFaceDifferencesActive = faceDiffActive;
        }

        public bool AreFaceDifferencesActive
        {
            get { return areFaceDifferencesActive; }
            set
            {
                areFaceDifferencesActive = value;
                // Raises change only under the name CollectionListGroup, not under this property's
                // own name, so only listeners keyed to that name react.
                NotifyOfPropertyChange("CollectionListGroup");
            }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
        }

        public ITPSSetsOfAnglesObservation Entity
        {
            get { return entity; }
        }

        public FaceKind Face
        {
            get { return faceKind; }
        }

        public double FaceDifferenceHz
        {
            get { return faceDifferenceHz; }
        }

        public double FaceDifferenceSlDist
        {
            get { return faceDifferenceSlDist; }
        }

        public double FaceDifferenceV
        {
            get { return faceDifferenceV; }
        }

        public string FaceKindName
        {
            get { return faceKindName; }
        }

        public double HorizontalAngle
        {
            get { return horizontalAngle; }
        }

        public double HorizontalDistance
        {
            get { return horizontalDistance; }
        }

        /// <summary>
        /// Besides this setter, Refresh(true) overwrites the value with the observation's IsActive.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange("IsEnabled");
            }
        }

        /// <summary>
        /// Each of the seven names notified here has a getter that returns false while flags are
        /// ignored, so all seven must be re-read when this changes.
        /// </summary>
        public bool IsFlagIgnored
        {
            get { return isFlagIgnored; }
            set
            {
                isFlagIgnored = value;
                NotifyOfPropertyChange("IsFlagged");
                NotifyOfPropertyChange("IsHzResidualFlagged");
                NotifyOfPropertyChange("IsSlDistResidualFlagged");
                NotifyOfPropertyChange("IsVResidualFlagged");
                NotifyOfPropertyChange("IsHzFaceDifferenceFlagged");
                NotifyOfPropertyChange("IsSlDistFaceDifferenceFlagged");
                NotifyOfPropertyChange("IsVFaceDifferenceFlagged");
            }
        }

        public bool IsFlagged
        {
            // With isFlagged true and isFlagIgnored true this returns false; clearing
            // IsFlagIgnored brings back the stored true.
            get { return !isFlagIgnored ? isFlagged : false; }
            set
            {
                isFlagged = value;
                NotifyOfPropertyChange("IsFlagged");
            }
        }

        public bool IsHzFaceDifferenceFlagged
        {
            get
            {
                // Face-difference flags are hidden for an inactive observation even when they are
                // stored as true; residual flags are not checked against IsActive.
                if (!Entity.IsActive) return false;
                if (isFlagIgnored) return false;
                return isHzFaceDifferenceFlagged;
            }
            set
            {
                isHzFaceDifferenceFlagged = value;
                // Like the other face-difference flags, this setter notifies CollectionListGroup
                // rather than its own property name.
                NotifyOfPropertyChange("CollectionListGroup");
            }
        }

        public bool IsHzResidualFlagged
        {
            get
            {
                if (isFlagIgnored) return false;
                return isHzResidualFlagged;
            }
            set
            {
                isHzResidualFlagged = value;
                NotifyOfPropertyChange("IsHzResidualFlagged");
            }
        }

        public bool IsSlDistFaceDifferenceFlagged
        {
            get
            {
                if (!Entity.IsActive) return false;
                if (isFlagIgnored) return false;
                return isSlDistFaceDifferenceFlagged;
            }
            set
            {
                isSlDistFaceDifferenceFlagged = value;
                NotifyOfPropertyChange("CollectionListGroup");
            }
        }

        public bool IsSlDistResidualFlagged
        {
            get
            {
                if (isFlagIgnored) return false;
                return isSlDistResidualFlagged;
            }
            set
            {
                isSlDistResidualFlagged = value;
                // Notifies IsFlagged, not IsSlDistResidualFlagged, so bindings to this property
                // are not told of the change.
                NotifyOfPropertyChange("IsFlagged");
            }
        }

        public bool IsVFaceDifferenceFlagged
        {
            get
            {
                if (!Entity.IsActive) return false;
                if (isFlagIgnored) return false;
                return isVFaceDifferenceFlagged;
            }
            set
            {
                isVFaceDifferenceFlagged = value;
                NotifyOfPropertyChange("CollectionListGroup");
            }
        }

        public bool IsVResidualFlagged
        {
            get
            {
                if (isFlagIgnored) return false;
                return isVResidualFlagged;
            }
            set
            {
                isVResidualFlagged = value;
                NotifyOfPropertyChange("IsFlagged");
            }
        }

        /// <summary>
        /// Reads and writes the shared observation directly. Changing it does not recompute
        /// residuals, which UpdateMeasurement produces only for active observations; call Refresh
        /// for that.
        /// </summary>
        public bool IsActive
        {
            get { return Entity.IsActive; }
            set
            {
                Entity.IsActive = value;
                NotifyOfPropertyChange("CollectionListGroup");
            }
        }

        public ITPSInstrumentMeasurement Measurement
        {
            get { return tpsMeasurement; }
        }

        public double ResidualHz
        {
            get { return residualHz; }
        }

        public double ResidualSlDist
        {
            get { return residualSlDist; }
        }

        public double ResidualV
        {
            get { return residualV; }
        }

        public string SetId
        {
            // Empty while disabled; otherwise the invariant-culture number, e.g. SetNr 3 gives
            // "3".
            get { return !isEnabled ? "" : setNumber.ToString(CultureInfo.InvariantCulture); }
        }

        public int SetNr
        {
            get { return setNumber; }
        }

        public double SlopeDistance
        {
            get { return slopeDistance; }
        }

        public ITPSSetsOfAnglesTarget Target
        {
            get { return target; }
        }

        public string TargetId
        {
            get { return targetId; }
        }

        public double VerticalAngle
        {
            get { return verticalAngle; }
        }

        /// <summary>
        /// When canRefreshIsEnabled is true, IsEnabled is resynchronised from the observation's
        /// IsActive; when it is false, IsEnabled keeps whatever was last set.
        /// </summary>
        public void Refresh(bool canRefreshIsEnabled)
        {
            if (canRefreshIsEnabled)
            {
                isEnabled = IsActive;
                NotifyOfPropertyChange("IsEnabled");
            }

            // Passes the current measurement back in, so the values are recomputed from the
            // observation's and target's present state. Of the values this recomputes, only the
            // ten listed below are notified; DateTime, Face and FaceKindName are not.
            UpdateMeasurement(tpsMeasurement);
            NotifyOfPropertyChange("HorizontalAngle");
            NotifyOfPropertyChange("VerticalAngle");
            NotifyOfPropertyChange("SlopeDistance");
            NotifyOfPropertyChange("HorizontalDistance");
            NotifyOfPropertyChange("ResidualHz");
            NotifyOfPropertyChange("ResidualV");
            NotifyOfPropertyChange("ResidualSlDist");
            NotifyOfPropertyChange("FaceDifferenceHz");
            NotifyOfPropertyChange("FaceDifferenceSlDist");
            NotifyOfPropertyChange("FaceDifferenceV");
        }

        /// <summary>
        /// Stores the measurement, then fills the reading fields in one block and the residual
        /// fields in a separate block, so each block has its own NaN fallbacks.
        /// </summary>
        private void UpdateMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement)
        {
            tpsMeasurement = tpsInstrumentMeasurement;

            if (tpsMeasurement != null)
            {
                dateTime = tpsMeasurement.DateTime;
                faceKind = tpsMeasurement.FaceKind;
                // The display name comes from the translation provider for the face enum value.
                faceKindName = EnumTranslationProvider.GetTranslation(faceKind);

                if (Entity != null)
                {
                    // Absolute values drop the sign, e.g. a stored face difference of -0.002 is
                    // exposed as 0.002.
                    faceDifferenceHz = System.Math.Abs(Entity.HorizontalAngleFaceDifference);
                    faceDifferenceSlDist = System.Math.Abs(Entity.SlopeDistanceFaceDifference);
                    faceDifferenceV = System.Math.Abs(Entity.VerticalAngleFaceDifference);
                }
                else
                {
                    // Without an observation there are no face differences, so NaN marks them as
                    // unavailable while the readings below are still copied.
                    faceDifferenceSlDist = double.NaN;
                    faceDifferenceV = double.NaN;
                    faceDifferenceHz = double.NaN;
                }

                horizontalAngle = tpsMeasurement.HorizontalAngle;
                horizontalDistance = tpsMeasurement.HorizontalDistance;
                slopeDistance = tpsMeasurement.SlopeDistance;
                verticalAngle = tpsMeasurement.VerticalAngle;
            }
            else
            {
                // Without a measurement, DateTime becomes MinValue and every numeric reading
                // becomes NaN.
                dateTime = DateTime.MinValue;
                faceKind = default(FaceKind);
                faceDifferenceHz = double.NaN;
                faceDifferenceSlDist = double.NaN;
                faceDifferenceV = double.NaN;
                horizontalAngle = double.NaN;
                horizontalDistance = double.NaN;
                slopeDistance = double.NaN;
                verticalAngle = double.NaN;
            }

            // Residuals need a measurement, an observation, an active observation and a target all
            // at once. If any of these is missing, all three residuals are NaN.
            if (tpsMeasurement != null && Entity != null && Entity.IsActive && target != null)
            {
                if (target.Reduced != null)
                {
                    // Slope-distance residual is measured minus reduced, e.g. 100.005 measured
                    // against 100.000 reduced gives 0.005.
                    residualSlDist = tpsMeasurement.SlopeDistance - target.Reduced.SlopeDistance;

                    // Face-two readings are converted to their face-one equivalents first, so both
                    // sides of each angle comparison are in face-one terms.
                    if (tpsMeasurement.IsFace2())
                    {
                        // The reduced angle is passed first and the measured angle second, so the
                        // sign of each angle residual depends on this order.
                        residualHz = Angle.RelativeDifferenceWithSign(target.Reduced.HorizontalAngle, Numerics.HorizontalAngleToFaceOne(tpsMeasurement.HorizontalAngle));
                        residualV = Angle.RelativeDifferenceWithSign(target.Reduced.VerticalAngle, Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle));
                    }
                    else
                    {
                        residualHz = Angle.RelativeDifferenceWithSign(target.Reduced.HorizontalAngle, tpsMeasurement.HorizontalAngle);
                        residualV = Angle.RelativeDifferenceWithSign(target.Reduced.VerticalAngle, tpsMeasurement.VerticalAngle);
                    }
                }
                else
                {
                    // If the target has no reduced values yet, the residuals cannot be formed and
                    // are set to NaN.
                    residualSlDist = double.NaN;
                    residualHz = double.NaN;
                    residualV = double.NaN;
                }
            }
            else
            {
                residualSlDist = double.NaN;
                residualHz = double.NaN;
                residualV = double.NaN;
            }
        }
    }
}
