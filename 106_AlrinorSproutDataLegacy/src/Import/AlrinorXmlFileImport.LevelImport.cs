/*
 * Imports level-line data from a parsed XML job into the catalog. ImportLevelData sets the data
 * source and registers the sensor-system instrument info as the default, keyed by NaN collimation
 * error. It then builds the applications and writes them, the code lookup table and any modified
 * entities through one catalog operation unit. ProcessLevelLineApplication walks an ordered item
 * list and keeps running state: a pending code, the measure mode, a pending station, and buffered
 * measurements keyed by point id. It hands each closed station to ProcessLevelSetup. The
 * earth-curvature flag and the current instrument info are instance fields set by Corrections
 * items, so they carry over from one call to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// Returns one shared instrument info per collimation error, a copy of the default info
        /// with only CollimationError replaced, so measurements taken under the same correction
        /// share one object. Dictionary&lt;double, ...&gt; compares keys with double.Equals, which
        /// treats NaN as equal to NaN, so a NaN error finds the default entry that ImportLevelData
        /// adds under NaN.
        /// </summary>
        private LevelInstrumentInfo GetOrCreateLevelInstrumentInfo(double collimationError)
        {
            LevelInstrumentInfo result;
            if (!this.levelInstrumentInfos.TryGetValue(collimationError, out result))
            {
                result = new LevelInstrumentInfo(this.levelInstrumentInfo);
                result.CollimationError = collimationError;
                this.levelInstrumentInfos.Add(collimationError, result);
            }
            return result;
        }

        private ImportResult ImportLevelData(DataContext dataContext, IDataSource dataSource)
        {
            AlrinorXmlJob job = this.rawAlrinorXml.Job;

            // The data source is assigned before the null-job check, so it is set even when the
            // method returns null.
            this.DataSource = dataSource ?? CreateDataSource(this.fileName, job);

            if (job == null)
            {
                // Null signals that there was no job, which is distinct from a result whose
                // HasDataImported is false.
                return null;
            }

            AlrinorXmlSensorsystem alrinorXmlSensorsystem = (AlrinorXmlSensorsystem)this.rawAlrinorXml.Sensorsystem;

            if (alrinorXmlSensorsystem != null)
            {
                this.levelInstrumentInfo = CreateLevelInstrumentInfo(alrinorXmlSensorsystem);
                // GetOrCreateLevelInstrumentInfo(double.NaN) returns this same instance rather
                // than a copy.
                this.levelInstrumentInfos.Add(double.NaN, this.levelInstrumentInfo);
            }

            bool hasChanged = false;

            // All catalog writes share this unit, which is disposed when the block ends and before
            // the result is built.
            using (ICatalogOperationUnit catalogOperationUnit = this.BeginImport(dataContext))
            {
                hasChanged = this.CreateApplications(job);

                // Runs after CreateApplications and before any Put call.
                this.EnsureQualitySet(dataContext);

                if (this.levelLineApplications.Count > 0)
                {
                    this.PutLevelLineApplications(catalogOperationUnit);
                }

                if (this.levelMeasureApplications.Count > 0)
                {
                    this.PutLevelMeasureApplications(catalogOperationUnit);
                }

                this.PutCodeLookupTable(catalogOperationUnit);

                // Updates to entities that already existed count as imported data even when
                // CreateApplications reported no change.
                if (this.modifiedExistingEntities.Count > 0)
                {
                    this.PutModifiedExistingEntities(catalogOperationUnit);

                    hasChanged = true;
                }
            }

            var result = new ImportResult();
            result.DataSource = this.DataSource;
            result.HasDataImported = hasChanged;
            return result;
        }

        /// <summary>
        /// Turns the ordered items of one level line into setups and measurements on the
        /// application. Type checks dispatch each item to a handler, and the state those handlers
        /// leave behind shapes how later items are read. Returns true when the application has at
        /// least one level setup afterwards.
        /// </summary>
        private bool ProcessLevelLineApplication(
            ILevelLineApplication levelLineApplication,
            IEnumerable<object> items,
            bool isDiscoveryMode)
        {
            List<object> itemToAdds = items.ToList();
            int index = 0;

            // A code item waits here until the next point item consumes it. ProcessTechnicalPoint
            // clears it through ref, so a code applies to exactly one point.
            AlrinorXmlJobApplicationLineCode lineCode = null;

            // Falls back to the default instrument only while no Corrections item has set one;
            // otherwise the value from earlier items or calls stays in force.
            if (this.currentLevelInstrumentInfo == null)
            {
                this.currentLevelInstrumentInfo = this.levelInstrumentInfo;
            }

            LevelMeasureMode currentLevelMeasureMode = LevelMeasureMode.Sight;

            LevelMeasurement newLevelMeasurement = null;

            // currentLevelMeasurements groups the open setup's measurements by point id, and
            // importedLevelMeasurements keeps them in arrival order. ProcessLevelSetup clears both
            // when it closes a setup, while the technical points and targets below are kept for
            // the whole line.
            Dictionary<string, IList<ILevelMeasurement>> currentLevelMeasurements =
                new Dictionary<string, IList<ILevelMeasurement>>();
            List<ILevelMeasurement> importedLevelMeasurements = new List<ILevelMeasurement>();
            Dictionary<string, ITechnicalPoint> currentTechnicalPoints = new Dictionary<string, ITechnicalPoint>();
            Dictionary<string, LevelTargetCache> currentLevelTargets = new Dictionary<string, LevelTargetCache>();

            AlrinorXmlJobApplicationLineStation currentStation = null;
            // Holds the raw item even when CreateLevelMeasurement yields no usable measurement, so
            // the set-out fallback below still has data to build a point from.
            AlrinorXmlJobApplicationLineMeasurement lastMeasurement = null;

            while (index < itemToAdds.Count)
            {
                object itemToAdd = itemToAdds[index];

                if (itemToAdd is AlrinorXmlJobApplicationLineCode)
                {
                    lineCode = (AlrinorXmlJobApplicationLineCode)itemToAdd;
                    index++;
                    continue;
                }

                if (itemToAdd is Corrections)
                {
                    Corrections corrections = (Corrections)itemToAdd;
                    this.currentApplyEarthCurvatureCorrection = ToBool(corrections.EarthCurvatureCorrection);
                    this.currentLevelInstrumentInfo = this.GetOrCreateLevelInstrumentInfo(corrections.CollimationError);
                    index++;
                    continue;
                }

                if (itemToAdd is AlrinorXmlJobApplicationLineMeasureMode)
                {
                    currentLevelMeasureMode =
                        ToLevelMeasureMode(((AlrinorXmlJobApplicationLineMeasureMode)itemToAdd).Mode);
                    index++;
                    continue;
                }

                if (itemToAdd is AlrinorXmlJobApplicationLineMeasurement)
                {
                    AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement =
                        (AlrinorXmlJobApplicationLineMeasurement)itemToAdd;

                    lastMeasurement = alrinorXmlJobApplicationLineMeasurement;

                    // A station item closes the measurements that came before it, but it stays
                    // pending until the next sight measurement. Non-sight measurements arriving in
                    // between are still added to the buffers of that setup.
                    if (currentStation != null && IsSightMeasurement(alrinorXmlJobApplicationLineMeasurement))
                    {
                        this.ProcessLevelSetup(
                            levelLineApplication,
                            currentStation,
                            importedLevelMeasurements,
                            currentLevelMeasurements,
                            isDiscoveryMode);
                        currentStation = null;
                    }

                    // Replaced on every measurement item and may be null or of Unknown kind; a
                    // following set-out result attaches to whatever this holds.
                    newLevelMeasurement = this.ProcessLevelMeasurement(
                        levelLineApplication,
                        alrinorXmlJobApplicationLineMeasurement,
                        currentLevelMeasureMode,
                        currentTechnicalPoints,
                        currentLevelMeasurements,
                        importedLevelMeasurements,
                        ref currentLevelTargets);

                    index++;
                    continue;
                }

                if (itemToAdd is AlrinorXmlJobApplicationLinePoint)
                {
                    AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint =
                        (AlrinorXmlJobApplicationLinePoint)itemToAdd;

                    this.ProcessTechnicalPoint(
                        levelLineApplication,
                        alrinorXmlJobApplicationLinePoint,
                        ref lineCode,
                        currentLevelMeasurements,
                        currentTechnicalPoints,
                        currentLevelTargets);

                    index++;
                    continue;
                }

                if (itemToAdd is AlrinorXmlJobApplicationLineSetOutResult)
                {
                    ILevelSetoutResult setoutResult =
                        this.CreateLevelSetoutResult((AlrinorXmlJobApplicationLineSetOutResult)itemToAdd);
                    // A set-out result seen before any measurement item, or one
                    // CreateLevelSetoutResult rejects, is skipped.
                    if (setoutResult != null && newLevelMeasurement != null)
                    {
                        newLevelMeasurement.SetoutResult = setoutResult;
                        var target = newLevelMeasurement.TargetTechnicalPoint();
                        // With a delta value and no target yet, a technical point is created from
                        // the last raw measurement so the Staked flag has a point to mark.
                        if (target == null && setoutResult.DeltaKind == SetoutResultDeltaKind.DeltaValue &&
                            lastMeasurement != null)
                        {
                            target = CreateAndAssignTechnicalPoint(importedLevelMeasurements, lastMeasurement,
                                newLevelMeasurement);
                        }

                        if (target != null)
                        {
                            target.PointFlags |= TechnicalPointFlags.Staked;
                        }
                    }

                    index++;
                    continue;
                }

                if (itemToAdd is AlrinorXmlJobApplicationLineStation)
                {
                    AlrinorXmlJobApplicationLineStation station = (AlrinorXmlJobApplicationLineStation)itemToAdd;

                    // Two station items with no sight measurement between them close the first one
                    // here, so neither station is dropped.
                    if (currentStation != null)
                    {
                        //Finish the last LevelSetup if available by including all LevelMeasurements
                        this.ProcessLevelSetup(
                            levelLineApplication,
                            currentStation,
                            importedLevelMeasurements,
                            currentLevelMeasurements,
                            isDiscoveryMode);
                    }

                    currentStation = station;

                    index++;
                    continue;
                }
            }

            // Nothing follows the last station in the list to close it, so it is closed here.
            if (currentStation != null)
            {
                //Finish the last LevelSetup if available by including all LevelMeasurements
                this.ProcessLevelSetup(
                    levelLineApplication, currentStation,
                    importedLevelMeasurements,
                    currentLevelMeasurements,
                    isDiscoveryMode);
            }

            // Counts every setup on the application, not only those added by this call.
            return levelLineApplication.LevelSetups.Count > 0;
        }

        /// <summary>
        /// Builds a measurement from one raw item and applies the current correction flag and
        /// measure mode. It resolves the measurement's target through GetLevelTarget and buffers it
        /// under its point id and in arrival order. The measurement is returned even when it is not
        /// buffered.
        /// </summary>
        private LevelMeasurement ProcessLevelMeasurement(
            ILevelLineApplication levelLineApplication,
            AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement,
            LevelMeasureMode currentLevelMeasureMode,
            IDictionary<string, ITechnicalPoint> currentTechnicalPoints,
            IDictionary<string, IList<ILevelMeasurement>> currentLevelMeasurements,
            ICollection<ILevelMeasurement> importedLevelMeasurements,
            ref Dictionary<string, LevelTargetCache> currentLevelTargets)
        {
            LevelMeasurement measurement = this.CreateLevelMeasurement(alrinorXmlJobApplicationLineMeasurement);

            // A measurement of Unknown kind is returned but gets no target, no grouping and no
            // height difference, and never reaches a setup.
            if (measurement != null && measurement.Kind != LevelMeasurementKind.Unknown)
            {
                measurement.ApplyEarthCurvatureCorrection = this.currentApplyEarthCurvatureCorrection;
                measurement.Mode = currentLevelMeasureMode;

                ILevelTarget target =
                    this.GetLevelTarget(alrinorXmlJobApplicationLineMeasurement.PointId, ref currentLevelTargets,
                        currentTechnicalPoints, measurement, levelLineApplication.Method);
                if (target != null)
                {
                    measurement.Target = target;
                }

                if (!currentLevelMeasurements.TryGetValue(alrinorXmlJobApplicationLineMeasurement.PointId,
                    out IList<ILevelMeasurement> observedLevelMeasurements))
                {
                    observedLevelMeasurements = new List<ILevelMeasurement>();
                    currentLevelMeasurements.Add(alrinorXmlJobApplicationLineMeasurement.PointId,
                        observedLevelMeasurements);
                }

                // For methods without multiple sights, each reading is differenced with the one
                // before it in the open setup. For example, a previous reading of 1.500 and a
                // current one of 1.230 give 0.270. If the previous reading is NaN, the value is
                // left unset.
                if (!levelLineApplication.Method.HasMultipleSights() && importedLevelMeasurements.Count > 0)
                {
                    ILevelMeasurement previousLevelMeasurement = importedLevelMeasurements.Last();
                    if (previousLevelMeasurement != null && !double.IsNaN(previousLevelMeasurement.StaffReading))
                    {
                        measurement.SequentialHeightDifference =
                            previousLevelMeasurement.StaffReading - measurement.StaffReading;
                    }
                }

                observedLevelMeasurements.Add(measurement);
                importedLevelMeasurements.Add(measurement);
            }

            return measurement;
        }

        /// <summary>
        /// Builds a setup from the station item and passes the buffered measurements and the
        /// current instrument info to the four-argument overload. The buffers are cleared
        /// afterwards, which also happens when no setup is created or nothing is buffered; in that
        /// case the buffered measurements are discarded.
        /// </summary>
        private void ProcessLevelSetup(ILevelLineApplication levelLineApplication,
            AlrinorXmlJobApplicationLineStation alrinorXmlJobApplicationLineStation,
            IList<ILevelMeasurement> importedLevelMeasurements,
            IDictionary currentLevelMeasurements,
            bool isDiscoveryMode)
        {
            LevelSetup setup = this.CreateLevelSetup(alrinorXmlJobApplicationLineStation);

            if (setup != null && importedLevelMeasurements.Count > 0)
            {
                ProcessLevelSetup(setup, levelLineApplication, this.currentLevelInstrumentInfo,
                    importedLevelMeasurements);

                // In discovery mode an incomplete setup returns before clearing, so its
                // measurements stay buffered and are offered again to the next setup.
                if (isDiscoveryMode && !setup.IsCompleted)
                {
                    return;
                }
            }

            currentLevelMeasurements.Clear();
            importedLevelMeasurements.Clear();
        }

        /// <summary>
        /// Creates a target-role technical point from a point item and attaches any pending code to
        /// it. If measurements of the open setup already reference this point id, their targets are
        /// resolved again now that the point exists. Otherwise the point is only registered, so
        /// that later measurements with this id can find it.
        /// </summary>
        private void ProcessTechnicalPoint(
            ILevelLineApplication levelLineApplication,
            AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint,
            ref AlrinorXmlJobApplicationLineCode currentAlrinorXmlJobApplicationLineCode,
            Dictionary<string, IList<ILevelMeasurement>> currentLevelMeasurements,
            Dictionary<string, ITechnicalPoint> currentTechnicalPoints,
            Dictionary<string, LevelTargetCache> currentLevelTargets)
        {
            ITechnicalPoint technicalPoint = this.CreateTechnicalPoint(alrinorXmlJobApplicationLinePoint, PointRole.Target);

            if (technicalPoint != null)
            {
                if (currentAlrinorXmlJobApplicationLineCode != null)
                {
                    this.ProcessPointCodes(technicalPoint, currentAlrinorXmlJobApplicationLineCode);
                    currentAlrinorXmlJobApplicationLineCode = null;
                }

                IList<ILevelMeasurement> observedLevelMeasurements;

                if (currentLevelMeasurements.TryGetValue(alrinorXmlJobApplicationLinePoint.PointId,
                    out observedLevelMeasurements))
                {
                    // Only sight measurements are resolved again here; other measurements buffered
                    // under the same id keep the target they already have.
                    foreach (ILevelMeasurement measurement in observedLevelMeasurements.Where(m => m.IsSightMeasurement()))
                    {
                        if (measurement.IsSightMeasurement())
                        {
                            // AddOrUpdate replaces any earlier point under this id, so a repeated
                            // point id takes its latest point item.
                            currentTechnicalPoints.AddOrUpdate(alrinorXmlJobApplicationLinePoint.PointId,
                                technicalPoint);

                            ILevelTarget target = this.GetLevelTarget(alrinorXmlJobApplicationLinePoint.PointId,
                                ref currentLevelTargets, currentTechnicalPoints, measurement,
                                levelLineApplication.Method);
                            if (target != null)
                            {
                                measurement.Target = target;
                            }
                        }
                        else
                        {
                            if (measurement.Kind == LevelMeasurementKind.Intermediate)
                            {
                                technicalPoint = new TechnicalPoint(technicalPoint);
                            }

                            LevelTarget levelTarget = new LevelTarget();
                            levelTarget.TechnicalPoint = technicalPoint;
                            levelTarget.DateTime = technicalPoint.DateTime;
                            levelTarget.DataSource = this.DataSource;
                            measurement.Target = levelTarget;
                        }
                    }
                }
                else
                {
                    // Registered ahead of time so that a measurement arriving later with this
                    // point id resolves its target through currentTechnicalPoints.
                    currentTechnicalPoints.AddOrUpdate(alrinorXmlJobApplicationLinePoint.PointId, technicalPoint);
                }
            }
        }
    }
}
