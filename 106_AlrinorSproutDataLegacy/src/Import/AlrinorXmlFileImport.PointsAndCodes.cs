/*
 * Turns XML line points and their code elements into domain points, positions, free codes and
 * code-table entries, and applies default quality errors to the collected measurements.
 * CreateTechnicalPoint looks up the point ID in the abstractPoints cache, picks a real or virtual
 * technical point class from the resolved role, and attaches a position built from grid
 * coordinates and orthometric height. Code elements go through the five-argument ProcessPointCodes
 * step. Free codes are collected in freeCodes, point codes are attached to the abstract point, and
 * code groups go to codeTableBuilder. EnsureQualitySet only covers the setups, measurements and
 * level lines collected before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// Builds a free code tied to a point's time rather than to the point itself and appends it
        /// to freeCodes. The code is stamped 100 ms after the point, so a point at 10:00:00.000
        /// yields a free code at 10:00:00.100.
        /// </summary>
        private void CreateFreeCode(ITechnicalPoint technicalPoint, AlrinorXmlJobApplicationLineCode alrinorXmlJobApplicationLineCode)
        {
            if (null == technicalPoint || null == alrinorXmlJobApplicationLineCode)
            {
                return;
            }

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;
            ProcessPointCodes(CodeKind.Free, alrinorXmlJobApplicationLineCode, ref codeInstance, ref codeGroup, ref code);
            // Only a code element that resolves to an instance with a non-empty code ID produces a
            // free code; anything else is dropped silently.
            if (null == codeInstance || string.IsNullOrEmpty(codeInstance.CodeId))
            {
                return;
            }

            var freeCode = new FreeCode { DateTime = technicalPoint.DateTime + TimeSpan.FromMilliseconds(100), DataSource = DataSource, CodeInstances = new List<ICodeInstance> { codeInstance } };
            ProcessCodeAttributes(alrinorXmlJobApplicationLineCode, ref codeInstance, ref code);
            freeCodes.Add(freeCode);
        }

        /// <summary>
        /// Create position from XML point
        /// </summary>
        /// <param name="alrinorXmlJobApplicationLinePoint">XML point</param>
        /// <returns>Position</returns>
        private IPosition CreatePosition(AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint)
        {
            if (null == alrinorXmlJobApplicationLinePoint)
            {
                return null;
            }

            DimensionKind dimensionKind = DimensionKind.Undefined;
            double easting = double.NaN;
            double northing = double.NaN;
            double height = double.NaN;
            // Easting and northing count only as a pair, so one without the other leaves both as
            // NaN. Values are converted with the importer's linearUnit.
            if (alrinorXmlJobApplicationLinePoint.EastingSpecified && alrinorXmlJobApplicationLinePoint.NorthingSpecified)
            {
                northing = alrinorXmlJobApplicationLinePoint.Northing.ToDistance(linearUnit);
                easting = alrinorXmlJobApplicationLinePoint.Easting.ToDistance(linearUnit);
                dimensionKind = DimensionKind.XYZ;
            }

            // A height alone gives a Z-only position. With grid coordinates the kind stays XYZ,
            // and with grid coordinates but no height, height stays NaN inside an XYZ position.
            if (alrinorXmlJobApplicationLinePoint.HeightOrthoSpecified)
            {
                height = alrinorXmlJobApplicationLinePoint.HeightOrtho.ToDistance(linearUnit);
                if (dimensionKind == DimensionKind.Undefined)
                {
                    dimensionKind = DimensionKind.Z;
                }
            }

            // A point with neither grid coordinates nor a height has no position, and the caller
            // then leaves Position unset.
            if (dimensionKind == DimensionKind.Undefined)
            {
                return null;
            }

            // XYZ positions use the local grid reference system; Z-only positions use the vertical
            // one.
            var coordinateReferenceSystem = dimensionKind == DimensionKind.XYZ
                ? new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid)
                : new CoordinateReferenceSystem(CoordinateReferenceSystem.Vertical);

            var position = new Position(coordinateReferenceSystem, northing, easting, height, dimensionKind);

            return position;
        }

        /// <summary>
        /// Returns null when the XML point is missing or has an empty ID. Otherwise it returns a
        /// point linked to the shared abstract point for that ID.
        /// </summary>
        private ITechnicalPoint CreateTechnicalPoint(AlrinorXmlJobApplicationLinePoint alrinorXmlJobApplicationLinePoint, PointRole measuredPointRole)
        {
            if (null == alrinorXmlJobApplicationLinePoint || string.IsNullOrEmpty(alrinorXmlJobApplicationLinePoint.PointId))
            {
                return null;
            }

            var abstractPoint = this.GetOrCreateAbstractPoint(alrinorXmlJobApplicationLinePoint.PointId);
            if (null == abstractPoint)
            {
                return null;
            }

            ITechnicalPoint technicalPoint;
            // The XML type and the caller's measuredPointRole both go to ToPointRole. Only the
            // four listed roles get a TechnicalPoint; every other role gets a
            // VirtualTechnicalPoint.
            var pointRole = ToPointRole(alrinorXmlJobApplicationLinePoint.Type, measuredPointRole);
            if (pointRole == PointRole.Measured || pointRole == PointRole.PlumbLocation || pointRole == PointRole.TachymeterCenter || pointRole == PointRole.PointOnLine)
            {
                technicalPoint = new TechnicalPoint();
            }
            else
            {
                technicalPoint = new VirtualTechnicalPoint();
            }

            technicalPoint.AbstractPoint = abstractPoint;
            technicalPoint.PointRole = pointRole;
            var pointPosition = this.CreatePosition(alrinorXmlJobApplicationLinePoint);
            if (null != pointPosition)
            {
                technicalPoint.Position = pointPosition;
            }

            technicalPoint.DataSource = this.DataSource;
            // Both date and time must be present. Otherwise the time falls back to a local
            // DateTime of tick zero, which CreateFreeCode then offsets by 100 ms.
            technicalPoint.DateTime = alrinorXmlJobApplicationLinePoint.DateSpecified && alrinorXmlJobApplicationLinePoint.TimeSpecified ? ToDateTime(alrinorXmlJobApplicationLinePoint.Date, alrinorXmlJobApplicationLinePoint.Time) : new DateTime(0, DateTimeKind.Local);
            return technicalPoint;
        }

        /// <summary>
        /// Applies the data context's default errors to each TPS instrument setup. Items in
        /// tpsMeasurements that are not ITPSMeasurement are skipped by OfType. Each level line
        /// application is handled, and so is every measurement of each of its level setups.
        /// </summary>
        private void EnsureQualitySet(DataContext dataContext)
        {
            var qualityProvider = dataContext.QualityProvider;

            foreach (var tpsInstrumentSetup in this.tpsInstrumentSetups.Values)
            {
                qualityProvider.ApplyDefaultErrors(tpsInstrumentSetup);
            }

            foreach (var tpsMeasurement in this.tpsMeasurements.OfType<ITPSMeasurement>())
            {
                qualityProvider.ApplyDefaultErrors(tpsMeasurement);
            }

            foreach (var levelLineApplication in this.levelLineApplications.Values)
            {
                qualityProvider.ApplyDefaultErrors(levelLineApplication);

                Func<ILevelSetup, IEnumerable<ILevelMeasurement>> lambda = levelSetup => levelSetup.Measurements;
                foreach (var levelMeasurement in levelLineApplication.LevelSetups.SelectMany(lambda))
                {
                    qualityProvider.ApplyDefaultErrors(levelMeasurement);
                }
            }
        }

        /// <summary>
        /// Get or create AbstractPoint from XML point
        /// </summary>
        /// <param name="pointId">Point ID</param>
        /// <returns>AbstractPoint</returns>
        private IAbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            // The cache is keyed by point ID, so repeated IDs within one import share a single
            // AbstractPoint and its codes. A null or empty ID returns null and adds nothing.
            if (!string.IsNullOrEmpty(pointId))
            {
                AbstractPoint abstractPoint = null;
                if (this.abstractPoints.TryGetValue(pointId, out abstractPoint))
                {
                    return abstractPoint;
                }

                abstractPoint = new AbstractPoint(pointId);
                this.abstractPoints.Add(abstractPoint.PointId, abstractPoint);
                return abstractPoint;
            }

            return null;
        }

        /// <summary>
        /// Attaches a point code to the point's abstract point and registers the code's group with
        /// the code table.
        /// </summary>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, AlrinorXmlJobApplicationLineCode alrinorXmlJobApplicationLineCode)
        {
            if (null == technicalPoint || null == alrinorXmlJobApplicationLineCode)
            {
                return;
            }

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;
            ProcessPointCodes(CodeKind.Point, alrinorXmlJobApplicationLineCode, ref codeInstance, ref codeGroup, ref code);
            if (null != codeInstance && !string.IsNullOrEmpty(codeInstance.CodeId))
            {
                // The cast assumes the concrete AbstractPoint type, as created by
                // GetOrCreateAbstractPoint.
                var abstractPoint = (AbstractPoint)technicalPoint.AbstractPoint;
                abstractPoint.GetOrAddCodeInstance(codeInstance);
                // An abstract point that is not transient already existed before this import.
                // Adding a code changes it, so it is recorded in modifiedExistingEntities.
                if (!abstractPoint.IsTransient())
                {
                    this.modifiedExistingEntities.Add(abstractPoint);
                }
            }

            // The group is added only when both the group and the code are present and valid. This
            // check runs whether or not a code instance was attached above.
            if (null == codeGroup || !codeGroup.IsValid || null == code || !code.IsValid)
            {
                return;
            }

            this.codeTableBuilder.AddCodeGroup(codeGroup);
        }
    }
}
