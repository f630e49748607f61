/*
 * Turns legacy XML leveling data into the level domain model. It links measurements to setups and
 * setups to line applications, maps XML enumerations and method strings onto domain enums, and
 * builds virtual points whose height is derived from a backsight. CreateApplication is the entry
 * point: it sends each line item to a line application or, failing that, a measure application,
 * and handles items without lines the same way. ProcessLevelSetup changes the shared line
 * application on each call, so the order of calls decides which setup supplies its start and end
 * points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    /// <summary>
    /// Imports a AlrinorXML v1.0 file.
    /// </summary>
    sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// Processes the LevelSetup with the Measurements.
        /// </summary>
        private static void ProcessLevelSetup([NotNull] object levelSetup, [NotNull] object levelLineApplication, [NotNull] object levelInstrumentInfo, [NotNull] IList<ILevelMeasurement> levelMeasurements)
        {
            // The untyped arguments are cast directly, so passing objects that do not implement
            // these interfaces throws InvalidCastException.
            var ls = (ILevelSetup)levelSetup;
            ls.InstrumentInfo = (ILevelInstrumentInfo)levelInstrumentInfo;
            foreach (var levelMeasurement in levelMeasurements)
            {
                // Every measurement gets this setup as its source, including sight measurements
                // that the filter below leaves out of the setup.
                levelMeasurement.Source = ls;
                // Non-sight measurements are always kept. A sight measurement is kept only if it
                // is active and no measurement already in this setup targets the same technical
                // point, so the first one wins: two active foresights to point P keep only the
                // earlier, and inactive sights are dropped.
                if (!levelMeasurement.IsSightMeasurement() || (levelMeasurement.IsActive && !ls.Measurements.Any(cp => cp.TargetTechnicalPoint() == levelMeasurement.TargetTechnicalPoint())))
                {
                    ls.Measurements.Add(levelMeasurement);
                }
            }

            var lla = (ILevelLineApplication)levelLineApplication;
            // The start point is taken only while the line has none and holds no setups.
            // Incomplete setups are not added below, so if the first setup has no sight
            // measurement or is incomplete, a later setup can still set the start point.
            if (lla.StartPoint == null && lla.LevelSetups.Count == 0)
            {
                // Uses the first kept sight measurement in the order the measurements were added
                // above.
                var firstMeasurement = ls.Measurements.FirstOrDefault(m => m.IsSightMeasurement());
                if (firstMeasurement != null)
                {
                    lla.StartPoint = firstMeasurement.TargetTechnicalPoint();
                }
            }

            // The end point is overwritten by every processed setup that has a first foresight,
            // so after import it is the last foresight of the last such setup, whether or not that
            // setup was completed.
            var lastMeasurement = ls.Measurements.LastOrDefault(m => m.Kind == LevelMeasurementKind.ForesightOne);
            // When the setup has no kept first foresight, the end point from an earlier setup is
            // left unchanged.
            if (lastMeasurement != null)
            {
                lla.EndPoint = lastMeasurement.TargetTechnicalPoint();
            }

            // Completion is judged from the raw setup and the line's method. An incomplete setup
            // has still changed the start and end points, but it is not added to the line's
            // setups.
            ls.IsCompleted = IsCompleted(levelSetup, lla.Method);
            if (ls.IsCompleted)
            {
                lla.LevelSetups.Add(ls);
            }
        }

        /// <summary>
        /// Ten methods require sight measurements and four do not; Unknown and any other value fall
        /// through to false.
        /// </summary>
        private static bool RequiresSightMeasurements(LevelMethod levelMethod)
        {
            switch (levelMethod)
            {
                case LevelMethod.HorizontalLevel:
                case LevelMethod.HorizontalStaking:
                case LevelMethod.MultipleStationLevel:
                case LevelMethod.MultipleStationStaking:
                case LevelMethod.CheckMeasurement:
                case LevelMethod.Standard:
                case LevelMethod.RoadProfileAccess:
                case LevelMethod.RoadProfile:
                case LevelMethod.ProfileAcces:
                case LevelMethod.Profile:
                    return true;

                case LevelMethod.HeightReference:
                case LevelMethod.Setout:
                case LevelMethod.SetoutHOnly:
                case LevelMethod.Transfer:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Any XML measurement type not listed maps to Unknown instead of throwing.
        /// </summary>
        private static LevelMeasurementKind ToLevelMeasurementKind(measurementType measurementType)
        {
            switch (measurementType)
            {
                case measurementType.B1:
                    return LevelMeasurementKind.BacksightOne;
                case measurementType.B2:
                    return LevelMeasurementKind.BacksightTwo;
                case measurementType.F1:
                    return LevelMeasurementKind.ForesightOne;
                case measurementType.F2:
                    return LevelMeasurementKind.ForesightTwo;
                case measurementType.Intermediate:
                    return LevelMeasurementKind.Intermediate;
                case measurementType.SetOut:
                    return LevelMeasurementKind.Setout;
                case measurementType.MeasureOnly:
                    return LevelMeasurementKind.MeasureOnly;
            }
            return LevelMeasurementKind.Unknown;
        }

        /// <summary>
        /// Measured is the default, so any source type other than Probagated or UserEntered is
        /// treated as measured.
        /// </summary>
        private static LevelMeasurementSourceKind ToLevelMeasurementSourceKind(measurementSourceType measurementSourceType)
        {
            switch (measurementSourceType)
            {
                case measurementSourceType.Probagated:
                    return LevelMeasurementSourceKind.Probagated;
                case measurementSourceType.UserEntered:
                    return LevelMeasurementSourceKind.UserEntered;
            }
            return LevelMeasurementSourceKind.Measured;
        }

        /// <summary>
        /// Unlisted XML measure modes map to Unknown.
        /// </summary>
        private static LevelMeasureMode ToLevelMeasureMode(measureModeType measureModeType)
        {
            switch (measureModeType)
            {
                case measureModeType.Single:
                    return LevelMeasureMode.Single;
                case measureModeType.Mean:
                    return LevelMeasureMode.Mean;
                case measureModeType.MeanS:
                    return LevelMeasureMode.MeanS;
                case measureModeType.Median:
                    return LevelMeasureMode.Median;
                case measureModeType.RepeatSingle:
                    return LevelMeasureMode.RepeatSingle;
                case measureModeType.Track:
                    return LevelMeasureMode.Track;
            }
            return LevelMeasureMode.Unknown;
        }

        /// <summary>
        /// The value is cast to string, so a non-string throws. A null string matches no case and
        /// yields Unknown. Some XML names differ from the enum names, for example
        /// "OrdinaryLeveling" becomes HorizontalLevel.
        /// </summary>
        private static LevelMethod ToLevelMethod(object value)
        {
            switch ((string)value)
            {
                case "OrdinaryLeveling": return LevelMethod.HorizontalLevel;
                case "HorizontalStaking": return LevelMethod.HorizontalStaking;
                case "MultipleStationLeveling": return LevelMethod.MultipleStationLevel;
                case "MultipleStationStaking": return LevelMethod.MultipleStationStaking;
                case "CheckMeasurement": return LevelMethod.CheckMeasurement;
                case "Standard": return LevelMethod.Standard;
                case "RoadProfileAccess": return LevelMethod.RoadProfileAccess;
                case "RoadProfile": return LevelMethod.RoadProfile;

                case "HeightReference": return LevelMethod.HeightReference;
                case "Setout": return LevelMethod.Setout;
                case "SetoutHOnly": return LevelMethod.SetoutHOnly;
                case "ProfileAcces": return LevelMethod.ProfileAcces;
                case "Profile": return LevelMethod.Profile;
                case "Transfer": return LevelMethod.Transfer;
            }
            return LevelMethod.Unknown;
        }

        /// <summary>
        /// Any setout result type other than the three listed maps to Unknown.
        /// </summary>
        private static SetoutResultDeltaKind ToSetoutResultDeltaKind(setOutResultType setOutResultType)
        {
            switch (setOutResultType)
            {
                case setOutResultType.DeltaH:
                    return SetoutResultDeltaKind.Height;
                case setOutResultType.DeltadH:
                    return SetoutResultDeltaKind.HeightDifference;
                case setOutResultType.Distance:
                    return SetoutResultDeltaKind.Distance;
            }
            return SetoutResultDeltaKind.Unknown;
        }

        /// <summary>
        /// A measurement that cannot be created is skipped silently. A target is set only when one
        /// could be built.
        /// </summary>
        private void CreateAndAddLevelMeasurement(AlrinorXmlJobApplicationLineMeasurement currentAlrinorXmlJobApplicationLineMeasurement, LevelMeasureApplication levelMeasureApplication)
        {
            var levelMeasurement = CreateLevelMeasurement(currentAlrinorXmlJobApplicationLineMeasurement);
            if (levelMeasurement == null)
            {
                return;
            }

            var levelTarget = CreateLevelTarget(currentAlrinorXmlJobApplicationLineMeasurement);
            if (levelTarget != null)
            {
                levelMeasurement.Target = levelTarget;
            }

            // In a measure application only Setout keeps its kind; backsight, foresight and
            // intermediate kinds all become MeasureOnly.
            if (levelMeasurement.Kind != LevelMeasurementKind.Setout)
            {
                levelMeasurement.Kind = LevelMeasurementKind.MeasureOnly;
            }

            levelMeasureApplication.Measurements.Add(levelMeasurement);
        }

        /// <summary>
        /// Returns null and leaves the current measurement untouched when there is no first
        /// backsight or no abstract point. Only the first BacksightOne is used, even if several
        /// were imported.
        /// </summary>
        private ITechnicalPoint CreateAndAssignTechnicalPoint(IEnumerable<ILevelMeasurement> importedLevelMeasurements, AlrinorXmlJobApplicationLineMeasurement currentAlrinorXmlJobApplicationLineMeasurement, ILevelMeasurement currentLevelMeasurement)
        {
            var backSightMeasurement = importedLevelMeasurements.FirstOrDefault(m => m.Kind == LevelMeasurementKind.BacksightOne);
            if (backSightMeasurement == null)
            {
                return null;
            }

            var abstractPoint = GetOrCreateAbstractPoint(currentAlrinorXmlJobApplicationLineMeasurement.PointId);
            if (abstractPoint == null)
            {
                return null;
            }

            // Height = backsight point Z + backsight reading − current reading, with each
            // reading's sign flipped for an upside-down staff. Example: Z 100.000, backsight
            // 1.500, current 0.800, both upright gives 100.700; with the current staff upside down
            // it gives 101.300.
            var height = backSightMeasurement.TargetPosition().Z
                       + (backSightMeasurement.UpsideDownStaff ? -backSightMeasurement.StaffReading : backSightMeasurement.StaffReading)
                       + (currentLevelMeasurement.UpsideDownStaff ? currentLevelMeasurement.StaffReading : -currentLevelMeasurement.StaffReading);

            // The date is MinValue unless both date and time are specified. The position carries
            // only a Z value: X and Y are NaN on the local grid.
            var virtualTechnicalPoint = new VirtualTechnicalPoint
            {
                AbstractPoint = abstractPoint,
                PointRole = PointRole.Virtual,
                DateTime = currentAlrinorXmlJobApplicationLineMeasurement.DateSpecified && currentAlrinorXmlJobApplicationLineMeasurement.TimeSpecified ? ToDateTime(currentAlrinorXmlJobApplicationLineMeasurement.Date, currentAlrinorXmlJobApplicationLineMeasurement.Time) : DateTime.MinValue,
                DataSource = DataSource,
                Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid), double.NaN, double.NaN, height, DimensionKind.Z)
            };

            // Any target already on the current measurement is replaced by one that points at the
            // new virtual point.
            currentLevelMeasurement.Target = new LevelTarget
            {
                TechnicalPoint = virtualTechnicalPoint,
                DateTime = virtualTechnicalPoint.DateTime,
                DataSource = DataSource
            };

            return virtualTechnicalPoint;
        }

        /// <summary>
        /// Returns true if at least one application was created from the job application; null or
        /// empty items give false.
        /// </summary>
        private bool CreateApplication(AlrinorXmlJobApplication alrinorXmlJobApplication)
        {
            var returnValue = false;

            if (alrinorXmlJobApplication?.Items == null || alrinorXmlJobApplication.Items.Length == 0)
            {
                return false;
            }

            // Line items are handled one by one below; when there are none, the job's items are
            // treated as a single application.
            var iterationJobApplicationLines = alrinorXmlJobApplication.Items.OfType<AlrinorXmlJobApplicationLine>().ToList();

            if (iterationJobApplicationLines.Count == 0)
            {
                // If discovery succeeds but processing fails, control falls through to the measure
                // application fallback.
                if (TryDiscoverLevelLineApplication(alrinorXmlJobApplication.Items, out var levelLineApplication))
                {
                    if (ProcessLevelLineApplication(levelLineApplication, alrinorXmlJobApplication.Items, true))
                    {
                        // The result of TryAdd is ignored, so true is returned even when the
                        // LineId is already present.
                        levelLineApplications.TryAdd(levelLineApplication.LineId, levelLineApplication);
                        return true;
                    }
                }

                return CreateLevelMeasureApplication(alrinorXmlJobApplication.Items);
            }

            // Each line is tried as a line application first, then as a measure application built
            // from its own items. A failed line does not stop the others.
            foreach (var alrinorXmlJobApplicationLine in iterationJobApplicationLines)
            {
                if (CreateLevelLineApplication(alrinorXmlJobApplicationLine))
                {
                    returnValue = true;
                }
                else if (CreateLevelMeasureApplication(alrinorXmlJobApplicationLine.Items))
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }
    }
}
