/*
 * Turns level data gathered during the import into catalog entries and builds level line
 * applications from parsed XML items. The levelLineApplications dictionary and the
 * levelMeasureApplications collection are fields shared with the rest of the partial class. Both
 * put methods stamp each application with the import's DataSource. Line applications also get
 * virtual start and end points replaced by concrete ones, and a least-squares adjustment is
 * attempted before the put. TryDiscoverLevelLineApplication filters sight measurements, determines
 * the levelling method and dates the line. TryCreateAndAddLevelMeasurement pairs a point with its
 * measurement and appends the result to an application.
 */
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

        /// <summary>
        /// Does nothing when no operation unit is given. Virtual end points are resolved before the
        /// adjustment runs, so both the calculation and the stored entry work with concrete points.
        /// </summary>
        private void PutLevelLineApplications(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
                return;

            foreach (LevelLineApplication levelLineApplication in levelLineApplications.Values)
            {
                TechnicalPoint technicalPoint;
                if (levelLineApplication.StartPoint is VirtualTechnicalPoint)
                {
                    // The start point becomes the target of the first backsight reading across the
                    // setups; if there is none, FirstOrDefault yields null and reading its target
                    // throws.
                    technicalPoint = new TechnicalPoint(levelLineApplication.LevelSetups.SelectMany(
                        levelSetup => levelSetup.Measurements.Where(levelMeasurement => levelMeasurement.Kind == LevelMeasurementKind.BacksightOne)).FirstOrDefault(levelMeasurement => true)
                        .TargetTechnicalPoint());
                    levelLineApplication.StartPoint = technicalPoint;
                }
                // Made after any start replacement. It is used only when the end point is virtual
                // and its id differs from the start's.
                technicalPoint = new TechnicalPoint(levelLineApplication.EndPoint);
                // True for a closed line whose start and end share a point id. In that case a
                // virtual end point is replaced by the start point object itself, so both ends
                // refer to one point.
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
                levelLineApplication.DataSource = DataSource;

                LevelLineAdjustment levelLineAdjustment = new LevelLineAdjustment(levelLineApplication);
                // The outcome of TryCalculate is not checked, so the application is put whether or
                // not the adjustment succeeded.
                levelLineAdjustment.TryCalculate(LevelLineBalanceMethod.LeastSquares);

                catalogOperationUnit.Put(levelLineApplication, true);
            }
        }

        /// <summary>
        /// Does nothing when no operation unit is given. Unlike line applications, measure
        /// applications get no point resolution or adjustment, only the import's DataSource.
        /// </summary>
        private void PutLevelMeasureApplications(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
                return;

            foreach (LevelMeasureApplication levelMeasureApplication in levelMeasureApplications)
            {
                levelMeasureApplication.DataSource = DataSource;
                catalogOperationUnit.Put(levelMeasureApplication, true);
            }
        }

        /// <summary>
        /// Returns false and adds nothing when either input is null, their PointIds differ, or the
        /// point or measurement cannot be created. The point is always created with the Virtual
        /// role.
        /// </summary>
        private bool TryCreateAndAddLevelMeasurement(AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint,
            AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement, ILevelMeasureApplication levelApplication)
        {
            if (alrinorXmlJobApplicationLinePoint == null || alrinorXmlJobApplicationLineMeasurement == null)
                return false;

            if (alrinorXmlJobApplicationLinePoint.PointId != alrinorXmlJobApplicationLineMeasurement.PointId)
                return false;

            ITechnicalPoint technicalPoint = CreateTechnicalPoint(alrinorXmlJobApplicationLinePoint, PointRole.Virtual);

            if (technicalPoint == null)
                return false;

            LevelMeasurement levelMeasurement = CreateLevelMeasurement(alrinorXmlJobApplicationLineMeasurement);

            if (levelMeasurement == null)
                return false;

            LevelTarget levelTarget = new LevelTarget();
            levelTarget.TechnicalPoint = technicalPoint;
            levelTarget.DataSource = technicalPoint.DataSource;
            levelTarget.DataSource = DataSource;
            levelMeasurement.Target = levelTarget;

            // Intermediate sights keep their kind. Every other kind, including backsight readings,
            // is stored as Normal.
            if (levelMeasurement.Kind != LevelMeasurementKind.IntermediateSight)
            {
                levelMeasurement.Kind = LevelMeasurementKind.Normal;
            }

            // AddIfNotNull is called after the null check above, so the measurement is always
            // passed on at this point.
            levelApplication.Measurements.AddIfNotNull(levelMeasurement);

            return true;
        }

        /// <summary>
        /// Returns false with a null line when items are null or empty, no active sight measurement
        /// survives filtering, or the method comes out Unknown. Only the filtered sight
        /// measurements are used to discover the method.
        /// </summary>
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
                        // Only measurements explicitly marked No are dropped. Any other Active
                        // value keeps the measurement.
                        if (alrinorXmlJobApplicationLineMeasurement.Active != boolType.No)
                        {
                            // Consecutive repeats are collapsed: a measurement with the same type
                            // and point id as the last kept one is skipped. For example, two back
                            // readings on point A in a row keep only the first, while a repeat
                            // separated by another reading is kept.
                            if (alrinorXmlJobApplicationLineMeasurements.Count > 0)
                            {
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

            if (levelMethod == LevelMethod.Unknown)
                return false;

            // Tick-zero local time is the fallback when no kept measurement carries a date.
            DateTime dateTime = new DateTime(0, DateTimeKind.Local);

            // The first kept measurement that has a date sets the line's time. Later dates are not
            // looked at.
            AlrinorXmlJobApplicationLineMeasurement alrinorXmlJobApplicationLineMeasurement1 = alrinorXmlJobApplicationLineMeasurements.FirstOrDefault(o => o.DateSpecified);

            if (alrinorXmlJobApplicationLineMeasurement1 != null)
            {
                dateTime = ToDateTime(alrinorXmlJobApplicationLineMeasurement1.Date, alrinorXmlJobApplicationLineMeasurement1.Time);
            }

            // The line is named after the import's DataSource. Its parameters are built from the
            // levelSettings field.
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
