namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    #region Usings
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Utility.Reporting.ExtendedNonRoot;
    using Telerik.Reporting.Expressions;
    using Telerik.Reporting.Processing.Data;
    #endregion

    /// <summary>
    /// This is the utility of tps Sets of angles.
    /// </summary>
    public static class TPSSetsOfAnglesFunctions
    {
        #region private field
        /// <summary>
        /// All three overloads register under this one identifier and return its string form, so
        /// every call yields the same id whatever kind of record it built.
        /// </summary>
        private static readonly Guid tpsSetsOfAnglesApplicationId = new Guid("{F7E41D0D-B0A3-4512-ABB6-137A866CBF03}");
        #endregion

        /// <summary>
        /// Create the ExtendedTPSSetsOfAnglesTarget value and returns id.
        /// </summary>
        /// <param name="setsOfAnglesTargets">setsOfAnglesTargets is the list of ITPSSetsOfAnglesTarget.</param>
        /// <param name="setsOfAnglesApplication">setsOfAnglesApplication is the SetsOfAngles application.</param>
        /// <returns>Return id of the ExtendedTPSSetsOfAnglesTarget.</returns>
        [FunctionAttribute(
            Category = "Alrinor TPSSetsOfAngles",
            Namespace = "TPSSetsOfAngles",
            Name = "CreateExtendedValues",
            Description = "Create the ExtendedTPSSetsOfAnglesTarget values and returns id")]
        public static string CreateExtendedValues(IList<ITPSSetsOfAnglesTarget> setsOfAnglesTargets, ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            // A null list registers no table and returns null instead of the id, so callers can
            // tell that nothing was registered.
            if (setsOfAnglesTargets == null)
            {
                return null;
            }

            // The query is deferred LINQ. No ExtendedTPSSetsOfAnglesTarget is created here; one is
            // built for each target each time the registered sequence is enumerated. The
            // application is passed along unchecked.
            var query = from tpsSetsOfAnglesTarget in setsOfAnglesTargets
                        select new ExtendedTPSSetsOfAnglesTarget(tpsSetsOfAnglesTarget, setsOfAnglesApplication);

            // Add extended data
            Data.SetTable(tpsSetsOfAnglesApplicationId, query);

            return tpsSetsOfAnglesApplicationId.ToString();
        }

        /// <summary>
        /// Create the ExtendedTPSSetsOfAnglesObservation values and returns id.
        /// </summary>
        /// <param name="setsOfAnglesObservations">setsOfAnglesObservations is the list of ITPSSetsOfAnglesObservation.</param>
        /// <param name="setsOfAnglesApplication">setsOfAnglesApplication is the SetsOfAngles application.</param>
        /// <returns>Return id of the ExtendedTPSSetsOfAnglesObservation.</returns>
        [FunctionAttribute(
            Category = "Alrinor TPSSetsOfAngles",
            Namespace = "TPSSetsOfAngles",
            Name = "CreateExtendedValues",
            Description = "Create the ExtendedTPSSetsOfAnglesObservation values and returns id")]
        public static string CreateExtendedValues(IList<ITPSSetsOfAnglesObservation> setsOfAnglesObservations, ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            // As with targets, a null list returns null and registers nothing.
            if (setsOfAnglesObservations == null)
            {
                return null;
            }

            // This is deferred as well. An observation added to the list before enumeration still
            // appears in the table.
            var query = from tpsSetsOfAnglesObservation in setsOfAnglesObservations
                        select new ExtendedTPSSetsOfAnglesObservation(tpsSetsOfAnglesObservation, setsOfAnglesApplication);

            // Add extended data
            Data.SetTable(tpsSetsOfAnglesApplicationId, query);

            return tpsSetsOfAnglesApplicationId.ToString();
        }

        /// <summary>
        /// Create the ExtendedTPSSetsOfAnglesQuality value and returns id.
        /// </summary>
        /// <param name="setsOfAnglesTarget">setsOfAnglesTarget is the target of the SetsOfAngles.</param>
        /// <param name="setsOfAnglesApplication">setsOfAnglesApplication is the SetsOfAngles application.</param>
        /// <returns>Return id of the ExtendedTPSSetsOfAnglesQuality.</returns>
        [FunctionAttribute(
            Category = "Alrinor TPSSetsOfAngles",
            Namespace = "TPSSetsOfAngles",
            Name = "CreateExtendedValues",
            Description = "Create the ExtendedTPSSetsOfAnglesObservation values and returns id")]
        public static string CreateExtendedValues(ITPSSetsOfAnglesTarget setsOfAnglesTarget, ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            // Unlike the list overloads, this one has no null guard on the target.
            var observations = setsOfAnglesTarget.Observation;
            // This yields one quality record per observation of the target, each paired with that
            // same target, so a target with no observations gives an empty sequence under the
            // shared id.
            var query = from tpsSetsOfAnglesObservation in observations
                        select new ExtendedTPSSetsOfAnglesQuality(tpsSetsOfAnglesObservation, setsOfAnglesTarget, setsOfAnglesApplication);

            // Add extended data
            Data.SetTable(tpsSetsOfAnglesApplicationId, query);

            return tpsSetsOfAnglesApplicationId.ToString();
        }
    }
}
