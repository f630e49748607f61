using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Persistence.Contracts;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        #region Private Methods

        private void PutLevelLineApplications(ICatalogOperationUnit catalogOperationUnit)
        {
            // With no unit nothing is saved and no line is adjusted.
            if (catalogOperationUnit == null)
                return;

            foreach (LevelLineApplication levelLineApplication in levelLineApplications.Values)
            {
                TechnicalPoint technicalPoint;
                if (levelLineApplication.StartPoint is VirtualTechnicalPoint)
                {
                    // The start point becomes the target of the first normal height reading across
                    // the setups; if there is none, FirstOrDefault yields null and reading Target
                    // throws.
                    technicalPoint = new TechnicalPoint(levelLineApplication.LevelSetups.SelectMany(
                        levelSetup => levelSetup.Measurements.Where(levelMeasurement => levelMeasurement.Method == LevelMeasurementMethod.Height &&
                                                                                        levelMeasurement.Kind == LevelMeasurementKind.Normal)).FirstOrDefault(levelMeasurement => true)
                        .Target);
                    levelLineApplication.StartPoint = technicalPoint;
                }
                // Built before the check so a virtual end point is replaced by a real point with
                // the same data.
                technicalPoint = new TechnicalPoint(levelLineApplication.EndPoint);
                // When both ends share a point id the line is closed, so the end reuses the start
                // object instead of a fresh copy of the end point.
                bool flag = levelLineApplication.StartPoint.PointId() == levelLineApplication.EndPoint.PointId();
                if (levelLineApplication.EndPoint is VirtualTechnicalPoint)
                {
                    if (flag)
                    {
                        levelLineApplication.EndPoint = levelLineApplication.StartPoint;
                    }
                    else
                    {
                        levelLineApplication.EndPoint = technicalPoint;
                    }
                }
                levelLineApplication.UpdateSource(DataSource);

                int index = 0;
                foreach (var setup in levelLineApplication.LevelSetups)
                {
                    Logger.Info("LevelLineApplication {0} LevelSetup #{1}", levelLineApplication, index);
                    ILevelMeasurement foresightMeasurement;
                    {
                        var tmpVar = setup;
                        foresightMeasurement = tmpVar == null ? null : tmpVar.Measurements.FirstOrDefault(m => m.Method == LevelMeasurementMethod.Height && m.Kind == LevelMeasurementKind.ForeSight);
                    }

                    ILevelMeasurement backsightMeasurement;
                    {
                        // The backsight belongs to the next setup, so the last setup never has
                        // one.
                        var tmpVar = index + 1 < levelLineApplication.LevelSetups.Count ? levelLineApplication.LevelSetups[index + 1] : null;
                        backsightMeasurement = tmpVar == null ? null : tmpVar.Measurements.FirstOrDefault(m => m.Method == LevelMeasurementMethod.Height && m.Kind == LevelMeasurementKind.BackSight);
                    }

                    var temporaryMeasurements = setup.Measurements.Where(m => m.Kind == LevelMeasurementKind.Temporary).ToList();
                    if (temporaryMeasurements.Count > 0)
                    {
                        if (foresightMeasurement != null)
                        {
                            Logger.Info("Transfer temporary points to foresight.");
                            temporaryMeasurements.ForEach(m => { foresightMeasurement.Target.AddTemporaryTarget(m.Target); });
                        }
                        else if (index == levelLineApplication.LevelSetups.Count() - 1 || index == 0)
                        {
                            Logger.Info("Use LevelLineAdjustment.StaPoint for temporary points.");
                        }
                        else if (backsightMeasurement != null)
                        {
                            // Only the last temporary reading moves onto the next backsight;
                            // earlier ones in this setup are not moved.
                            backsightMeasurement.Target.AddTemporaryTarget(temporaryMeasurements[temporaryMeasurements.Count - 1].Target);
                        }
                    }

                    index++;
                }
                // The adjustment runs only after temporary targets are moved onto sights, so it
                // sees them in place.
                LevelLineAdjustment levelLineAdjustment = new LevelLineAdjustment(levelLineApplication);
                levelLineAdjustment.Calculate(LevelLineBalanceMethod.LeastSquares);

                // Each line is stored after its own adjustment; a throw part way leaves earlier
                // lines already put.
                catalogOperationUnit.Put(levelLineApplication, true);
            }
        }

        private void PutLevelMeasureApplications(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
                return;

            foreach (LevelMeasureApplication levelMeasureApplication in levelMeasureApplications)
            {
                levelMeasureApplication.UpdateSource(DataSource);
                // Every measure application gets the data source name as its level id, so all from
                // one file share it.
                levelMeasureApplication.LevelId = DataSource.Name;
                catalogOperationUnit.Put(levelMeasureApplication, true);
            }
        }

        private bool TryCreateAndAddLevelMeasurement(AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint,
            AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement, ILevelMeasureApplication levelApplication)
        {
            if (alrinorXmlJobApplicationLinePoint == null || alrinorXmlJobApplicationLineMeasurement == null)
                return false;

            // The point and the reading must name the same point id, compared exactly, or nothing
            // is added.
            if (alrinorXmlJobApplicationLinePoint.PointId != alrinorXmlJobApplicationLineMeasurement.PointId)
                return false;

            // Created as virtual; its id and source are copied into a new target rather than used
            // directly.
            ITechnicalPoint technicalPoint = CreateTechnicalPoint(alrinorXmlJobApplicationLinePoint, PointRole.Virtual);

            if (technicalPoint == null)
                return false;

            LevelMeasurement levelMeasurement = CreateLevelMeasurement(alrinorXmlJobApplicationLineMeasurement);

            if (levelMeasurement == null)
                return false;

            LevelTarget levelTarget = new LevelTarget();
            levelTarget.PointId = technicalPoint.PointId;
            levelTarget.DataSource = technicalPoint.DataSource;
            levelTarget.UpdateSource(DataSource);
            levelMeasurement.Target = levelTarget;

            // Every kind except intermediate sight is stored as Normal, so foresight and backsight
            // kinds from the file are not kept here.
            if (levelMeasurement.Kind != LevelMeasurementKind.InterMediateSight)
            {
                levelMeasurement.Kind = LevelMeasurementKind.Normal;
            }

            levelApplication.Measurements.AddIfNotNull(levelMeasurement);

            return true;
        }

        private bool TryDiscoverLevelLineApplication(IReadOnlyCollection<object> items, out LevelLineApplication levelLineApplication)
        {
            levelLineApplication = null;

            if (items == null || items.Count == 0)
                return false;

            List<AlrinorXmlJobApplicationLineMeasurement> alrinorXmlJobApplicationLineMeasurements = new List<AlrinorXmlJobApplicationLineMeasurement>();

            foreach (object obj in items)
            {
                AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement = obj as AlrinorXmlJobApplicationLineMeasurement;

                if (alrinorXmlJobApplicationLineMeasurement != null)
                {
                    if (IsSightMeasurement(alrinorXmlJobApplicationLineMeasurement))
                    {
                        // Anything other than an explicit No counts as active.
                        if (alrinorXmlJobApplicationLineMeasurement.Active != boolType.No)
                        {
                            if (alrinorXmlJobApplicationLineMeasurements.Count > 0)
                            {
                                // Consecutive active sights of the same type on the same point
                                // count once; only the previous kept reading is compared, so
                                // repeats that are not adjacent are all kept.
                                AlrinorXmlJobApplicationLineMeasurement otherAlrinorXmlJobApplicationLineMeasurement = alrinorXmlJobApplicationLineMeasurements[alrinorXmlJobApplicationLineMeasurements.Count - 1];

                                if (otherAlrinorXmlJobApplicationLineMeasurement.Type == alrinorXmlJobApplicationLineMeasurement.Type &&
                                    String.Equals(otherAlrinorXmlJobApplicationLineMeasurement.PointId, alrinorXmlJobApplicationLineMeasurement.PointId))
                                {
                                    continue;
                                }
                            }
                            alrinorXmlJobApplicationLineMeasurements.Add(alrinorXmlJobApplicationLineMeasurement);
                        }
                    }
                }
            }

            if (alrinorXmlJobApplicationLineMeasurements.Count == 0)
                return false;

            LevelMethod levelMethod = DiscoverLevelMethod(alrinorXmlJobApplicationLineMeasurements);

            // A line whose method cannot be worked out from the kept sights is not created.
            if (levelMethod == LevelMethod.None)
                return false;

            // Tick zero is the fallback when no kept reading has a date.
            DateTime dateTime = new DateTime(0, DateTimeKind.Local);

            // The date comes from the first kept reading that has one, with its own time.
            AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement1 = alrinorXmlJobApplicationLineMeasurements.FirstOrDefault(o => o.Date.HasObj());

            if (alrinorXmlJobApplicationLineMeasurement1 != null)
            {
                dateTime = ToDateTime(alrinorXmlJobApplicationLineMeasurement1.Date, alrinorXmlJobApplicationLineMeasurement1.Time);
            }

            levelLineApplication = new LevelLineApplication
            {
                LineId = DataSource.Name,
                Method = levelMethod,
                DateTime = dateTime,
                Parameter = LevelSettings.CreateLevelLineParameter(levelSettings)
            };

            return true;
        }

        #endregion
    }
}
