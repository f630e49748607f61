/*
 * Files TPS measurements into a sets-of-angles application and reads them back out of its Sets and
 * Targets lists. AddOrReplaceMeasurement checks the measurement, grows Sets up to the requested
 * index, and finds or creates the observation for the measurement's target point in that set. A
 * new observation is also linked to a target that is shared across sets by point id. The
 * measurement then goes into the face one or face two slot. Setup supplies the instrument setup
 * that every later measurement must match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    public static class TPSSetsOfAnglesApplicationExtensions
    {
        public static void AddOrReplaceMeasurement(this ITPSSetsOfAnglesApplication application, int setIndex,
            ITPSInstrumentMeasurement measurement)
        {
            if (measurement == null)
                throw new ArgumentNullException(nameof(measurement));

            // The face comes from IsFace2, and the measurement then passes through all the checks
            // of the full overload.
            AddOrReplaceMeasurement(application, setIndex, measurement.IsFace2() ? FaceKind.Two : FaceKind.One,
                measurement);
        }

        public static void AddOrReplaceMeasurement(this ITPSSetsOfAnglesApplication application, int setIndex,
            FaceKind faceKind, ITPSMeasurement measurement)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));

            if (setIndex < 0)
                throw new ArgumentException($@"{nameof(setIndex)} must be greater or equal zero.", nameof(setIndex));

            if (faceKind != FaceKind.One && faceKind != FaceKind.Two)
                throw new ArgumentException($@"{nameof(faceKind)} has invallid value.", nameof(faceKind));

            if (measurement == null) throw new ArgumentNullException(nameof(measurement));
            // The pattern both rejects a measurement whose Source is not an instrument setup and
            // binds that setup for the identity check below.
            if (!(measurement.Source is ITPSInstrumentSetup setup))
                throw new ArgumentException($@"{nameof(measurement)} has no ITPSInstrumentSetup.", nameof(measurement));

            // Setup returns null while the application holds no measurement, so the first
            // measurement sets which instrument setup is accepted; later ones must be identical to
            // it.
            var applicationSetup = application.Setup();
            if (applicationSetup != null && !applicationSetup.IsIdentical(setup))
                throw new ArgumentException($@"{nameof(measurement)} has no ITPSInstrumentSetup.", nameof(measurement));

            // The target's abstract point id is the key for matching observations and targets, so
            // a measurement without it cannot be placed.
            if (measurement.Target?.TechnicalPoint?.AbstractPoint == null)
                throw new ArgumentException($@"{nameof(setup)} has no technical point!A reference target measurement must be set first.",
                    nameof(measurement));

            var ap = measurement.Target.TechnicalPoint.AbstractPoint;

            // Missing sets are created on demand; for example, index 2 with one existing set
            // appends two empty sets.
            var soaSet = GetSetsOfAngles(application, setIndex);
            // An observation already in this set for the same point id, through either face, is
            // reused, so a repeated measurement replaces that face instead of adding a new
            // observation.
            var soa = soaSet.Observations.FirstOrDefault(o =>
                (o.FaceOne != null && string.Equals(ap.PointId, o.FaceOne.TargetPointId())) ||
                (o.FaceTwo != null && string.Equals(ap.PointId, o.FaceTwo.TargetPointId())));

            if (soa == null)
            {
                soa = new TPSSetsOfAnglesObservation();
                soaSet.Observations.Add(soa);

                // The target lookup spans all sets, so observations of one point in different sets
                // end up under one target.
                var target = GetSetsOfAnglesTarget(application, ap);
                if (target == null)
                {
                    target = new TPSSetsOfAnglesTarget();
                    application.Targets.Add(target);
                }

                target.Observations.Add(soa);
            }

            // faceKind was checked at the top, so one of these cases is always taken, and it
            // overwrites any earlier measurement of that face.
            switch (faceKind)
            {
                case FaceKind.One:
                    soa.FaceOne = measurement;
                    return;
                case FaceKind.Two:
                    soa.FaceTwo = measurement;
                    return;
            }
        }


        public static IList<ITPSMeasurement> GetMeasurements(this ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication)
        {
            if (tpsSetsOfAnglesApplication == null)
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesApplication));

            var result = new List<ITPSMeasurement>();

            if (tpsSetsOfAnglesApplication.Targets == null)
                return result;

            // Targets with no observations are skipped along with their Reduced measurement; for
            // each kept target the order is Reduced, then face one and face two per observation.
            foreach (var target in tpsSetsOfAnglesApplication.Targets.Where(t => t.Observations.Count > 0))
            {
                if (target.Reduced != null)
                {
                    result.Add(target.Reduced);
                }

                foreach (var observation in target.Observations)
                {
                    if (observation.FaceOne != null)
                    {
                        result.Add(observation.FaceOne);
                    }

                    if (observation.FaceTwo != null)
                    {
                        result.Add(observation.FaceTwo);
                    }
                }
            }

            return result;
        }

        public static Dictionary<int, bool> GetValidSets(this ITPSSetsOfAnglesApplication application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));

            // Face two is required of every observation as soon as any observation in any set has
            // one.
            var useFaceTwo = application.Sets.Any(@set => @set.Observations.Any(observation => observation != null && observation.FaceTwo != null));
            var validSoASetIndexs = new Dictionary<int, int>();
            for (var index = 0; index < application.Sets.Count; index++)
            {
                // The condition groups as (FaceOne != null && useFaceTwo) ? FaceTwo != null :
                // true, so an observation is counted unless it has face one, face two is in use,
                // and it lacks face two.
                validSoASetIndexs.Add(index,
                    application.Sets[index].Observations.Count(obs => obs.FaceOne != null && useFaceTwo ? obs.FaceTwo != null : true));
            }

            // With no sets the dictionary is empty, so the result is an empty dictionary.
            var maxValidSets = validSoASetIndexs.Values.DefaultIfEmpty().Max();

            // Every set whose count equals the maximum is valid, so ties all pass; counts {0:3,
            // 1:2, 2:3} give {0:true, 1:false, 2:true}.
            return validSoASetIndexs.ToDictionary(set => set.Key, set => set.Value == maxValidSets);
        }

        public static double HorizontalAngle(this ITPSSetsOfAnglesApplication setsOfAnglesApplication,
            ITPSSetsOfAnglesTarget target)
        {
            // A NaN orientation is treated as zero, leaving the reduced angle unchanged.
            var targetOrientation = double.IsNaN(setsOfAnglesApplication.ReducedOrientation)
                ? 0.0
                : setsOfAnglesApplication.ReducedOrientation;

            // The target must have a Reduced measurement; with a reduced angle of 120 and an
            // orientation of 20, the difference 100 is passed to ToAngle with grads as the unit.
            return (target.Reduced.HorizontalAngle - targetOrientation).ToAngle(AngularUnit.Grads);
        }


        public static List<ITPSSetsOfAnglesObservation> SetsOfAnglesObservations(this ITPSSetsOfAnglesApplication application)
        {
            // A null application yields null rather than an empty list.
            return application?.Sets.SelectMany(s => s.Observations).ToList();
        }

        public static List<ITPSSetsOfAnglesTarget> SetsOfAnglesTargets(this ITPSSetsOfAnglesApplication application)
        {
            return application?.Targets;
        }
        /// <summary>
        /// Returns the ITPSInstrumentSetup of the first measurement found, otherwise null
        /// </summary>
        /// <param name="application">The ITPSSetsOfAnglesApplication.</param>
        /// <returns>The setup.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static ITPSInstrumentSetup Setup(this ITPSSetsOfAnglesApplication application)
        {
            if (application == null) throw new ArgumentNullException(nameof(application));
            foreach (var soa in application.Sets.SelectMany(s => s.Observations))
            {

                ITPSInstrumentSetup setup;
                // Only the first observation is looked at; if its face's Source is not an
                // instrument setup, the result is null even when later observations carry one.
                if (soa.FaceOne != null)
                {
                    setup = soa.FaceOne.Source as ITPSInstrumentSetup;
                    return setup;
                }

                if (soa.FaceTwo != null)
                {
                    setup = soa.FaceTwo.Source as ITPSInstrumentSetup;
                    return setup;
                }
            }
            //!we have not found any setup.
            return null;
        }

        private static ITPSSetsOfAngles GetSetsOfAngles(ITPSSetsOfAnglesApplication application, int setIndex)
        {
            // Sets only grows here and is never trimmed, so every index up to setIndex exists
            // afterwards.
            while (application.Sets.Count <= setIndex)
            {
                application.Sets.Add(new TPSSetsOfAngles());
            }

            return application.Sets[setIndex];
        }

        private static ITPSSetsOfAnglesTarget GetSetsOfAnglesTarget(ITPSSetsOfAnglesApplication application,
            IAbstractPoint targetAbstractPoint)
        {
            // A target whose Reduced measurement aims at the point wins over a match found through
            // its observations.
            foreach (var target in application.Targets.Where(t => t.Reduced != null))
            {
                if (string.Equals(targetAbstractPoint.PointId, target.Reduced.TargetPointId()))
                    return target;
            }

            // The fallback takes the first target that has any observation whose face one or face
            // two aims at the point id; null means a new target is created.
            return application.Targets.FirstOrDefault(t => t.Observations.FirstOrDefault(o =>
                (o.FaceOne != null && string.Equals(targetAbstractPoint.PointId, o.FaceOne.TargetPointId())) ||
                (o.FaceTwo != null && string.Equals(targetAbstractPoint.PointId, o.FaceTwo.TargetPointId()))) != null);
        }
    }
}
