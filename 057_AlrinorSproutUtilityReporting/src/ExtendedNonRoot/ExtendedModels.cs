/*
 * Wraps surveying set-of-angles objects in reporting views whose derived values are computed when
 * read. ExtendedTPSSetsOfAnglesObservation builds a map, on its first SetNo read, from each
 * observation of its application to a TPSSetsOfAngles holding that observation's list position. It
 * then reports a 1-based set number. ExtendedMeasurement passes raw values and residuals through
 * from its measurement. It derives reduced distance and angles through the application reached via
 * its parent. Sets holds the shared map-building and lookup helpers. Only the lazy dictionary is
 * cached: every reduced-value getter recomputes on each read.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Reporting.Interfaces;

namespace Alrinor.Sprout.Utility.Reporting.ExtendedNonRoot
{
    public class ExtendedTPSSetsOfAnglesObservation
    {
        /// <summary>
        /// Built once, on first SetNo access, from the application's Observations at that moment;
        /// observations added to the list afterwards are not in the map.
        /// </summary>
        private readonly Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>> applicationSets;

        public ExtendedTPSSetsOfAnglesObservation(ITPSSetsOfAnglesObservation setsOfAnglesObservation, ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            this.SetsOfAnglesObservation = setsOfAnglesObservation;
            this.SetsOfAnglesApplication = setsOfAnglesApplication;
            this.applicationSets = new Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>>(this.CreateSetDictionary);
	    }

        public ITPSSetsOfAnglesObservation SetsOfAnglesObservation { get; private set; } 
        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication { get; private set; }

        public int SetNo
        {
            // Throws KeyNotFoundException when this observation is not in the application's
            // Observations list.
            get { return Sets.SetNo(this.applicationSets.Value, this.SetsOfAnglesObservation); }
        }

        private Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> CreateSetDictionary()
        {
            return Sets.CreateSetDictionary(this.SetsOfAnglesApplication);
        }
    }

    /// <summary>
    /// Pairs a set-of-angles observation with its zero-based position in the application's
    /// Observations list.
    /// </summary>
    public class TPSSetsOfAngles
    {
        public TPSSetsOfAngles(ITPSSetsOfAngles tpsSetsOfAngle, int index)
        {
            this.TpsSetsOfAngle = tpsSetsOfAngle;
            this.Index = index;
        }

        public ITPSSetsOfAngles TpsSetsOfAngle { get; private set; }

        public int Index { get; private set; }

    }


    public class ExtendedMeasurement : ExtendedBase
    {
        public ExtendedMeasurement(ITPSMeasurement measurement, FaceKind faceKind, IExtendedTPSSetsOfAnglesQuality parent)
        {
            this.Measurement = measurement;
            this.FaceKind = faceKind;
           
            this.Parent = parent;
        }

        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication
        {
            get { return this.Parent.SetsOfAnglesApplication; }
        }

        public ITPSSetsOfAnglesTarget SetsOfAnglesTarget
        {
            // Resolved by the measurement's RefCode on every read, not stored.
            get { return this.SetsOfAnglesApplication.GetTarget(this.Measurement.RefCode); }
        }

        public ITPSMeasurement Measurement { get; private set; }

        public double SlopeDistance
        {
            get
            {
                return this.Measurement.SlopeDistance;
            }
        }

        public double SlopeDistanceResidual
        {
            get
            {
                return this.Measurement.Residuals.SlopeDistanceResidual;
            }
        }

        public double ReducedSlopeDistance
        {
            get
            {
                // Uses the application's current equipment, so the result follows any equipment
                // change made after construction.
                return this.Measurement.CalculateReducedDistance(this.SetsOfAnglesApplication.Equipment, this.SlopeDistance);
            }
        }

        public double HorizontalAngle
        {
            get
            {
                return this.Measurement.HorizontalAngle;
            }
        }

        public double HorizontalAngleResidual
        {
            get
            {
                return this.Measurement.Residuals.HorizontalAngleResidual;
            }

        }

        public double VerticalAngleResidual
        {
            get
            {
                return this.Measurement.Residuals.VerticalAngleResidual;
            }
        }
      
        public FaceKind FaceKind { get; private set; }

        public double ReducedHorizontalAngle 
        { 
            get
            {
                // The horizontal reduction takes the calibration, whereas the vertical one takes
                // the equipment's additional constant offset.
                var calibration = this.SetsOfAnglesApplication.Calibration;
                // The target is looked up again on each read; if GetTarget returns null, the
                // TargetHeight access below throws NullReferenceException.
                var target = this.SetsOfAnglesApplication.GetTarget(this.Measurement.RefCode);

                var ha = this.Measurement.CalculateReducedHorizontalAngle(
                    this.HorizontalAngle,
                    calibration, 
                    this.SlopeDistance,
                    target.TargetHeight,
                    this.FaceKind
                    );

                return ha;
            }
        }

        public double ReducedVerticalAngle
        {
            get
            {
                var addConstOffset = this.SetsOfAnglesApplication.Equipment.AdditionalConstantOffset;
                var target = this.SetsOfAnglesApplication.GetTarget(this.Measurement.RefCode);
                var reducedVerticalAngle = this.Measurement.CalculateReducedVerticalAngle(
                    this.VerticalAngle,
                    this.SlopeDistance,
                    target.TargetHeight,
                    addConstOffset,
                    this.FaceKind);

                return reducedVerticalAngle;
            }
        }

        public double VerticalAngle
        {
            get { return this.Measurement.VerticalAngle; }
        }

        public double HorizontalAngleReduction
        {
            get
            {
                // Combines the reduced and raw slope distance with the raw vertical angle; reading
                // ReducedSlopeDistance reruns the distance reduction on each call.
                var horAngleReduction = AbstractCalculator.CalcHorizontalReductionValue(
                    this.ReducedSlopeDistance,
                    this.SlopeDistance,
                    this.VerticalAngle);

                return horAngleReduction;
            }
        }


        /// <summary>
        /// Supplies the application for every derived value; set only by the constructor.
        /// </summary>
        private IExtendedTPSSetsOfAnglesQuality Parent { get; set; }
    }

    public static class Sets
    {
        public static Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> CreateSetDictionary(ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            var result = new Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>();
            // The loop index becomes the stored Index, so positions follow list order: the third
            // observation gets Index 2. An empty list gives an empty dictionary.
            for (int i = 0; i < setsOfAnglesApplication.Observations.Count; i++)
            {
                var observation = setsOfAnglesApplication.Observations[i];
                var newValue = new TPSSetsOfAngles(observation, i);
                // Add throws ArgumentException if the same observation occurs twice in the list.
                result.Add(observation, newValue);
            }

            return result;
        }

        /// <summary>
        /// Maps each of the target's observations to the set of its Owner, in the target's order.
        /// Duplicates are kept when several observations share an owner, and an owner missing from
        /// the map throws KeyNotFoundException.
        /// </summary>
        public static IList<TPSSetsOfAngles> UsedSets(Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> sets, ITPSSetsOfAnglesTarget setsOfAnglesTarget)
        {
            var result = new List<TPSSetsOfAngles>();
            foreach (var target in setsOfAnglesTarget.Observations)
            {
                var setValue = sets[target.Owner];
                result.Add(setValue);
            }

            return result;
        }

        public static int SetNo(Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> sets, ITPSSetsOfAnglesObservation setsOfAnglesObservation)
        {
            // Index is zero-based, so one is added for display numbering: Index 2 gives set number
            // 3.
            return sets[setsOfAnglesObservation].Index + 1;
        }
    }
}
