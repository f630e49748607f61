/*
 * Turns the application entries of a legacy job into level-line and level-measure applications
 * held by the import. CreateApplications walks the job items in document order. Each corrections
 * entry sets the curvature flag and instrument info read by the applications that follow it, and
 * each application entry is handed on. The other methods map single XML records to domain objects:
 * measurements, setout results, setups with their results, and targets. Unspecified values become
 * NaN, zero or Unknown, and lengths are converted through linearUnit.
 * CreateLevelMeasureApplication pairs point and measurement records, and GetLevelTarget shares one
 * target per point through a cache the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

#nullable enable

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// Returns true when at least one application entry was created, and false for a job
        /// without items. Order matters: a corrections entry only affects the application entries
        /// after it, so the loop must keep document order.
        /// </summary>
        private bool CreateApplications(AlrinorXmlJob alrinorXmlJob)
        {
            if (alrinorXmlJob.Items == null)
            {
                return false;
            }

            var isSaved = false;
            var applications = (object[]) alrinorXmlJob.Items;

            for (var i = 0; i < applications.Length; i++)
            {
                var alrinorXmlJobCorrections = applications[i] as AlrinorXmlJobCorrections;
                if (alrinorXmlJobCorrections != null)
                {
                    // Corrections update shared fields read while later applications are built.
                    // When no instrument info comes from the collimation error, the import's
                    // default levelInstrumentInfo is used instead.
                    this.currentApplyEarthCurvatureCorrection = ToBool(alrinorXmlJobCorrections.EarthRefraction);
                    this.currentLevelInstrumentInfo = GetOrCreateLevelInstrumentInfo(alrinorXmlJobCorrections.CollimationError) ?? this.levelInstrumentInfo;
                    continue;
                }

                var alrinorXmlJobApplication = applications[i] as AlrinorXmlJobApplication;
                // Items that are neither corrections nor applications are skipped without effect
                // on the result.
                if (alrinorXmlJobApplication != null && CreateApplication(alrinorXmlJobApplication))
                {
                    isSaved = true;
                }
            }

            return isSaved;
        }

        /// <summary>
        /// Returns false for a null record, a line without items, an unknown method, or a failed
        /// ProcessLevelLineApplication call. The application object is built before these checks
        /// and is simply discarded on failure.
        /// </summary>
        private bool CreateLevelLineApplication(AlrinorXmlJobApplicationLine alrinorXmlJobApplicationLine)
        {
            LevelLineApplication levelLineApplication;

            if (alrinorXmlJobApplicationLine == null)
            {
                return false;
            }

            {
                // Date and time arrive as separate fields and are combined as the date part of
                // Date plus the time of day of Time. If either is unspecified, the timestamp is
                // zero ticks.
                levelLineApplication = new LevelLineApplication
                {
                    LineId = alrinorXmlJobApplicationLine.Name,
                    StaffOneId = alrinorXmlJobApplicationLine.Staff1,
                    Method = ToLevelMethod(alrinorXmlJobApplicationLine.Method),
                    DateTime = alrinorXmlJobApplicationLine.DateSpecified && alrinorXmlJobApplicationLine.TimeSpecified
                        ? alrinorXmlJobApplicationLine.Date.Date + alrinorXmlJobApplicationLine.Time.TimeOfDay
                        : new DateTime(0, DateTimeKind.Local)
                };

                if (alrinorXmlJobApplicationLine.Items == null || ((Array) alrinorXmlJobApplicationLine.Items).Length == 0)
                {
                    return false;
                }

                if (levelLineApplication.Method == LevelMethod.Unknown)
                {
                    return false;
                }

                if (!ProcessLevelLineApplication(levelLineApplication, (IEnumerable<object>) alrinorXmlJobApplicationLine.Items, false))
                {
                    return false;
                }

                // Stored under its line id; the method reports true whatever TryAdd returns.
                levelLineApplications.TryAdd(levelLineApplication.LineId!, levelLineApplication);
                return true;
            }
        }

        /// <summary>
        /// Turns a flat sequence of point, measurement and setout-result records into one measure
        /// application. A point and a measurement, in either order, are tried as a pair. A
        /// measurement that cannot be paired is added alone, and a setout result attaches to the
        /// measurement added before it. Example: for [M1, P1, M2, M3], P1 pairs with M1 if
        /// TryCreateAndAddLevelMeasurement succeeds. M2 is added alone when M3 arrives, and M3 is
        /// added alone at the end.
        /// </summary>
        private bool CreateLevelMeasureApplication(IReadOnlyCollection<object> items)
        {
            if (items == null || items.Count == 0)
            {
                return false;
            }

            // The name is chosen from the data source name against the names already used by
            // collected measure applications.
            var levelMeasureApplication = new LevelMeasureApplication
            {
                Name = NumberedNameBuilder.GetThisOrNextName(DataSource.Name, levelMeasureApplications.Select(l => l.Name).ToHashSet())
            };

            // At most one of these is pending at a time: each branch below clears the other before
            // setting its own.
            AlrinorXmlJobApplicationLineMeasurement? alrinorXmlJobApplicationLineMeasurement = null;
            AlrinorXmlJobApplicationLinePoint? alrinorXmlJobApplicationLinePoint  = null;

            foreach (var item in items)
            {
                if (item is AlrinorXmlJobApplicationLineMeasurement measurement)
                {
                    // A second measurement while one is pending means the first got no point, so
                    // the first is added on its own before the new one takes its place.
                    if (alrinorXmlJobApplicationLineMeasurement != null)
                    {
                        CreateAndAddLevelMeasurement(alrinorXmlJobApplicationLineMeasurement, levelMeasureApplication);
                    }
                    else if (alrinorXmlJobApplicationLinePoint != null)
                    {
                        // A pending point followed by a measurement is tried as a pair. On success
                        // both are consumed; on failure the point is dropped and the measurement
                        // waits for a following point.
                        if (TryCreateAndAddLevelMeasurement(alrinorXmlJobApplicationLinePoint, measurement, levelMeasureApplication))
                        {
                            alrinorXmlJobApplicationLinePoint = null;
                            continue;
                        }

                        alrinorXmlJobApplicationLinePoint = null;
                    }

                    alrinorXmlJobApplicationLineMeasurement = measurement;

                    continue;
                }

                if (item is AlrinorXmlJobApplicationLineSetOutResult setoutResult)
                {
                    var levelSetoutResult = CreateLevelSetoutResult(setoutResult);
                    if (levelSetoutResult != null)
                    {
                        // Only a measurement already added is looked at, never the pending one,
                        // and only if it is a setout measurement; otherwise the converted result
                        // is dropped.
                        var lastMeasurement = levelMeasureApplication.Measurements.LastOrDefault();
                        if (lastMeasurement != null &&
                            lastMeasurement.Kind == LevelMeasurementKind.Setout)
                        {
                            lastMeasurement.SetoutResult = levelSetoutResult;
                            var targetTechnicalPoint = lastMeasurement.TargetTechnicalPoint();
                            if (targetTechnicalPoint != null)
                            {
                                // The target point of a setout that received a result is marked as
                                // staked.
                                targetTechnicalPoint.PointFlags |= TechnicalPointFlags.Staked;
                            }
                        }
                    }

                    continue;
                }

                // A point followed by no measurement stays pending and is dropped when the loop
                // ends. A measurement still pending at the end is added on its own.
                if (item is AlrinorXmlJobApplicationLinePoint applicationLinePoint)
                {
                    if (alrinorXmlJobApplicationLineMeasurement != null)
                    {
                        // Measurement followed by point: on a failed pairing the measurement is
                        // added alone, and the point becomes pending for the next measurement.
                        if (TryCreateAndAddLevelMeasurement(applicationLinePoint, alrinorXmlJobApplicationLineMeasurement, levelMeasureApplication))
                        {
                            alrinorXmlJobApplicationLineMeasurement = null;
                            continue;
                        }

                        CreateAndAddLevelMeasurement(alrinorXmlJobApplicationLineMeasurement, levelMeasureApplication);
                        alrinorXmlJobApplicationLineMeasurement = null;
                    }

                    // A point arriving while another point is pending replaces it, so the earlier
                    // point is lost.
                    alrinorXmlJobApplicationLinePoint = applicationLinePoint;
                }
            }

            if (alrinorXmlJobApplicationLineMeasurement != null)
            {
                CreateAndAddLevelMeasurement(alrinorXmlJobApplicationLineMeasurement, levelMeasureApplication);
            }

            // Input that yields no measurement stores nothing and returns false.
            if (levelMeasureApplication.Measurements.Count == 0)
            {
                return false;
            }

            // Measurements other than level-line and setout kinds each get a new VirtualLevelSetup
            // named after the application as their source.
            foreach (var measurement in levelMeasureApplication.Measurements.Where(m => m.Kind != LevelMeasurementKind.LevelLine && m.Kind != LevelMeasurementKind.Setout))
            {
                var virtualStation = new VirtualLevelSetup
                {
                    StationId = levelMeasureApplication.Name
                };

                virtualStation.DataSource = DataSource;

                measurement.Source = virtualStation;
            }

            levelMeasureApplications.Add(levelMeasureApplication);
            return true;
        }

        /// <summary>
        /// Returns null when the record or its point id is missing or empty. Unspecified optional
        /// fields map to NaN, zero or Unknown, and any Active value other than No counts as active.
        /// Only the distance is converted through linearUnit; the sequential height difference and
        /// standard deviation are copied as read.
        /// </summary>
        private LevelMeasurement? CreateLevelMeasurement(AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement)
        {
            var id = alrinorXmlJobApplicationLineMeasurement?.PointId;

            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            var levelMeasurement = new LevelMeasurement
            {
                DataSource = DataSource,
                DateTime = ToDateTime(alrinorXmlJobApplicationLineMeasurement!.Date, alrinorXmlJobApplicationLineMeasurement.Time),
                Kind = alrinorXmlJobApplicationLineMeasurement.TypeSpecified ? ToLevelMeasurementKind(alrinorXmlJobApplicationLineMeasurement.Type) : LevelMeasurementKind.Unknown,
                IsActive = alrinorXmlJobApplicationLineMeasurement.Active != boolType.No,
                HorizontalDistance = alrinorXmlJobApplicationLineMeasurement.DistanceSpecified ? alrinorXmlJobApplicationLineMeasurement.Distance.ToDistance(linearUnit) : double.NaN,
                SourceKind = ToLevelMeasurementSourceKind(alrinorXmlJobApplicationLineMeasurement.Source),
                SequentialHeightDifference = alrinorXmlJobApplicationLineMeasurement.DHgtSeqSpecified ? alrinorXmlJobApplicationLineMeasurement.DHgtSeq : double.NaN,
                StandardDeviation = alrinorXmlJobApplicationLineMeasurement.SDevMeanSpecified ? alrinorXmlJobApplicationLineMeasurement.SDevMean : double.NaN,
                NumberOfMeasurements = alrinorXmlJobApplicationLineMeasurement.NSpecified ? (int) alrinorXmlJobApplicationLineMeasurement.N : 0
            };

            return levelMeasurement;
        }

        /// <summary>
        /// Null in, null out. The three deltas are always converted through linearUnit, with no
        /// specified-flag checks.
        /// </summary>
        private ILevelSetoutResult? CreateLevelSetoutResult(AlrinorXmlJobApplicationLineSetOutResult? alrinorXmlJobApplicationLineSetOutResult)
        {
            if (alrinorXmlJobApplicationLineSetOutResult == null)
            {
                return null;
            }

            var levelSetoutResult = new LevelSetoutResult
            {
                DeltaKind = ToSetoutResultDeltaKind(alrinorXmlJobApplicationLineSetOutResult.Method),
                DeltaHeight = alrinorXmlJobApplicationLineSetOutResult.DeltaHgt.ToDistance(linearUnit),
                DeltaHeightDifference = alrinorXmlJobApplicationLineSetOutResult.DeltaDHgt.ToDistance(linearUnit),
                DeltaDistance = alrinorXmlJobApplicationLineSetOutResult.DeltaDist.ToDistance(linearUnit)
            };

            return levelSetoutResult;
        }

        /// <summary>
        /// Instrument info comes from levelInstrumentInfo, not from the currentLevelInstrumentInfo
        /// that corrections entries set in CreateApplications. The timestamp uses the same
        /// date-plus-time rule as line applications and is zero ticks when either part is missing.
        /// </summary>
        private LevelSetup? CreateLevelSetup(AlrinorXmlJobApplicationLineStation? alrinorXmlJobApplicationLineStation)
        {
            if (alrinorXmlJobApplicationLineStation == null)
            {
                return null;
            }

            var levelSetup = new LevelSetup
            {
                InstrumentInfo = levelInstrumentInfo,
                Result = CreateLevelSetupResult(alrinorXmlJobApplicationLineStation),
                DateTime = alrinorXmlJobApplicationLineStation.DateSpecified && alrinorXmlJobApplicationLineStation.TimeSpecified ? alrinorXmlJobApplicationLineStation.Date.Date + alrinorXmlJobApplicationLineStation.Time.TimeOfDay : new DateTime(0, DateTimeKind.Local),
                DataSource = DataSource
            };

            return levelSetup;
        }

        /// <summary>
        /// Each value is converted through linearUnit when its specified flag is set and is NaN
        /// otherwise, so consumers must test for NaN rather than zero.
        /// </summary>
        private ILevelSetupResult? CreateLevelSetupResult(AlrinorXmlJobApplicationLineStation? alrinorXmlJobApplicationLineStation)
        {
            if (alrinorXmlJobApplicationLineStation == null)
            {
                return null;
            }

            var levelSetupResult = new LevelSetupResult
            {
                InstrumentHorizon = alrinorXmlJobApplicationLineStation.InstrumentHorizonSpecified ? alrinorXmlJobApplicationLineStation.InstrumentHorizon.ToDistance(linearUnit) : double.NaN,
                HeightDifference = alrinorXmlJobApplicationLineStation.DHgtSpecified ? alrinorXmlJobApplicationLineStation.DHgt.ToDistance(linearUnit) : double.NaN,
                StationDistance = alrinorXmlJobApplicationLineStation.DistanceStationSpecified ? alrinorXmlJobApplicationLineStation.DistanceStation.ToDistance(linearUnit) : double.NaN,
                StationDistanceBalance = alrinorXmlJobApplicationLineStation.DistanceBalanceSpecified ? alrinorXmlJobApplicationLineStation.DistanceBalance.ToDistance(linearUnit) : double.NaN,
                TotalDistance = alrinorXmlJobApplicationLineStation.DistanceTotalSpecified ? alrinorXmlJobApplicationLineStation.DistanceTotal.ToDistance(linearUnit) : double.NaN,
                StationDifference = alrinorXmlJobApplicationLineStation.StationDifferenceSpecified ? alrinorXmlJobApplicationLineStation.StationDifference.ToDistance(linearUnit) : double.NaN,
                TotalStationDifference = alrinorXmlJobApplicationLineStation.StationDifferenceTotalSpecified ? alrinorXmlJobApplicationLineStation.StationDifferenceTotal.ToDistance(linearUnit) : double.NaN,
                StationBacksigthsDifference = alrinorXmlJobApplicationLineStation.DiffB1B2Specified ? alrinorXmlJobApplicationLineStation.DiffB1B2.ToDistance(linearUnit) : double.NaN,
                StationForesigthsDifference = alrinorXmlJobApplicationLineStation.DiffF1F2Specified ? alrinorXmlJobApplicationLineStation.DiffF1F2.ToDistance(linearUnit) : double.NaN
            };

            return levelSetupResult;
        }

        /// <summary>
        /// Returns null when the record is missing, has no point id, or no abstract point is found
        /// or created for that id. The target and its new virtual technical point share one
        /// timestamp and the import's data source.
        /// </summary>
        private ISetup? CreateLevelTarget(AlrinorXmlJobApplicationLineMeasurement? alrinorXmlJobApplicationLineMeasurement)
        {
            if (alrinorXmlJobApplicationLineMeasurement == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(alrinorXmlJobApplicationLineMeasurement.PointId))
            {
                return null;
            }

            var abstractPoint = GetOrCreateAbstractPoint(alrinorXmlJobApplicationLineMeasurement.PointId);
            if (abstractPoint == null)
            {
                return null;
            }

            var levelTarget = new LevelTarget();

            var technicalPoint = new VirtualTechnicalPoint {AbstractPoint = abstractPoint, PointRole = PointRole.LevelMeasured, DateTime = (alrinorXmlJobApplicationLineMeasurement.DateSpecified && alrinorXmlJobApplicationLineMeasurement.TimeSpecified ? alrinorXmlJobApplicationLineMeasurement.Date.Date + alrinorXmlJobApplicationLineMeasurement.Time.TimeOfDay : new DateTime(0, DateTimeKind.Local))};

            technicalPoint.DataSource = DataSource;

            levelTarget.TechnicalPoint = technicalPoint;
            levelTarget.DateTime = technicalPoint.DateTime;
            levelTarget.DataSource = DataSource;

            return levelTarget;
        }

        /// <summary>
        /// Shares one target per point id across the measurement kinds its cache records. Inactive
        /// sight measurements get no target. The first use of a point builds a target from its
        /// entry in technicalPoints, and later uses with a new kind reuse that target. A kind the
        /// cache has already seen removes the point from both dictionaries. The lookup below then
        /// fails, so null is returned for that id until the caller adds the technical point again.
        /// </summary>
        private ILevelTarget? GetLevelTarget(string pointId, ref Dictionary<string, LevelTargetCache> levelTargets, IDictionary<string, ITechnicalPoint> technicalPoints, ILevelMeasurement levelMeasurement, LevelMethod levelMethod)
        {
            if (levelMeasurement.IsSightMeasurement() && !levelMeasurement.IsActive)
            {
                return null;
            }

            if (levelTargets.TryGetValue(pointId, out var currentLevelTargetCache))
            {
                if (!currentLevelTargetCache.HasLevelMeasurementKind(levelMeasurement.Kind))
                {
                    currentLevelTargetCache.SetLevelMeasurementKind(levelMeasurement.Kind);
                    return currentLevelTargetCache.LevelTarget;
                }

                technicalPoints.Remove(pointId);
                levelTargets.Remove(pointId);
            }

            // Kinds that LevelTargetCache cannot track get no target.
            if (!LevelTargetCache.CanCreateLevelTargetCache(levelMeasurement.Kind))
            {
                return null;
            }

            if (!technicalPoints.TryGetValue(pointId, out var technicalPoint))
            {
                return null;
            }

            var levelTarget = new LevelTarget {TechnicalPoint = technicalPoint, DateTime = technicalPoint.DateTime, DataSource = DataSource};

            var levelTargetCache = new LevelTargetCache(levelTarget, levelMethod);

            levelTargetCache.SetLevelMeasurementKind(levelMeasurement.Kind);

            // Stored under the point id so the next measurement of the same point finds this
            // cache.
            levelTargets.AddOrUpdate(pointId, levelTargetCache);

            return levelTarget;
        }
    }
}
