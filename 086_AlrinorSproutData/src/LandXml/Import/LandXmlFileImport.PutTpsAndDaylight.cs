using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///     Main access point for importing a LandXml file.
    /// </summary>
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// The put tps measurements.
        /// </summary>
        /// <param name="unit">
        /// The unit.
        /// </param>
        protected void PutTPSMeasurements(ICatalogOperationUnit unit)
        {
            foreach (
                var measurement in
                this.Measurements.OfType<MeasurementEntity>())
            {
                // Measurements read from the file get WasFromFile added to their existing flags,
                // and the target point check is skipped for them.
#if OTHER_DOMAIN_VERSION
                var wasFile = this.IsLandXmlFile(measurement);
#endif

                var tpsMeasurement = measurement as ITPSMeasurement;

#if OTHER_DOMAIN_VERSION
                var pointId = tpsMeasurement != null ? tpsMeasurement.TargetPointId : null;
#endif

                // Only measurements not read from the file and carrying a target point id get
                // their target point verified.
#if OTHER_DOMAIN_VERSION
                if (pointId != null && !wasFile)
                {
                    // Assure that there is a valid TargetPointId for Alrinor Spatial Dom Tps measurements 
                    tpsMeasurement.VerifyTargetPoint();
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (wasFile)
                {
#if OTHER_DOMAIN_VERSION
                    measurement.MeasurementFlags = this.GetMeasurementFlags(measurement) | MeasurementFlags.WasFromFile;
#endif
                }
#endif

                this.Put(unit, this.DataSource, measurement);
            }
        }

        /// <summary>
        /// The put tps traverse applications.
        /// </summary>
        /// <param name="unit">
        /// The unit.
        /// </param>
        protected void PutTPSTraverseApplications(ICatalogOperationUnit unit)
        {
            if (this.TPSTraverseApplications == null)
            {
                return;
            }

            // Traverse runs with zero or one measurement are not stored.
#if OTHER_DOMAIN_VERSION
            foreach (TPSTraverseApplication application in this.TPSTraverseApplications.Where(application => application.Measurements.Count > 1))
            {
                this.Put(unit, this.DataSource, application);
            }
#endif
        }

        /// <summary>
        /// The remove technical point.
        /// </summary>
        /// <param name="pointId">
        /// The point id.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        protected bool RemoveTechnicalPoint(string pointId)
        {
            // Null or empty ids return false without touching the technical point set.
            if (string.IsNullOrEmpty(pointId))
            {
                return false;
            }

            // Returns false when the id was not among the technical points.
            return this.TechnicalPoints.Remove(pointId);
        }

        /// <summary>
        /// The remove temporary created files.
        /// </summary>
        protected void RemoveTemporaryCreatedFiles()
        {
            // Names whose file no longer exists are skipped, so calling this twice does not fail
            // on files already deleted.
            foreach (var filename in this.TemporaryImageFileNames.Where(File.Exists))
            {
                File.Delete(filename);
            }
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// The determine daylight connections.
        /// </summary>
        /// <param name="crossSections">
        /// The cross sections.
        /// </param>
        private static void DetermineDaylightConnections(IEnumerable<ICrossSection> crossSections)
        {
            if (crossSections == null)
            {
                return;
            }

            // -1 marks no previous edge; it only matters together with a null previous point,
            // which the link condition checks first.
            int previousLeftPointSidePosition = -1;
            Tuple<ICrossSectionComponent, ICrossSectionPoint, double> left;

            ICrossSectionPoint previousLeftPoint = null;

            int previousRightPointSidePosition = -1;
            Tuple<ICrossSectionComponent, ICrossSectionPoint, double> right;

            ICrossSectionPoint previousRightPoint = null;

            List<ICrossSectionComponent> previousComps = null;
            foreach (var crossSection in crossSections)
            {
                // Only sections whose components come from more than one distinct road element are
                // processed; a section skipped here leaves the previous points and components
                // untouched, so the next processed section still links back to the last processed
                // one.
                if (crossSection.Components.GroupBy(cce => cce.RoadElement, IdentifyableComparer<IRoadElement>.Instance).Count() > 1)
                {
                    // Check all components with same SidePositions first
#if OTHER_DOMAIN_VERSION
                    var components = crossSection.Components.Where(cce => cce.RoadElement is RoadPart || cce.RoadElement is SuperRoadPart).ToList();
#endif

                    // For each left component the outer offset is the Y coordinate of its last
                    // point, or, when its last point carries no Y coordinate, the end offset of its last
                    // offset section. The smallest value is taken as the outermost left edge, e.g.
                    // offsets -3.5 and -12.0 pick the -12.0 component.
#if OTHER_DOMAIN_VERSION
                    left = components.Where(c => c.SidePosition < 0).Select(
                        cce =>
                            new Tuple<ICrossSectionComponent, ICrossSectionPoint, double>(
                                cce,
                                cce.Points.LastOrDefault(),
                               cce.Points.LastOrDefault()?.Coordinates.OfType<CoordinateY>().LastOrDefault()!= null
                                        ? cce.Points.Last().Coordinates.OfType<CoordinateY>().Last().Value : cce.Extensions.OfType<OffsetSection>().Last().EndOffset)).OrderBy(t => t.Item3).FirstOrDefault();
#endif
                    if (left?.Item2 != null && !left.Item1.IsClosed())
                    {
                        // A daylight link is added only when the edge moved to another side
                        // position or point name, and the previous edge point appears neither
                        // among the previous section's left points nor among this section's left
                        // points, so a point that stays part of the cross-section chain gets no
                        // daylight link.
#if OTHER_DOMAIN_VERSION
                        if (previousLeftPoint != null
                                &&
                                (previousLeftPointSidePosition != left.Item1.SidePosition
                                 || !string.Equals(previousLeftPoint.Name, left.Item2.Name))
                                    && previousComps?.Where(cc => cc.SidePosition < 0).SelectMany(cp => cp.Points).FirstOrDefault(cp => string.Equals(cp.Name, previousLeftPoint.Name)) == null
                                        && components.Where(c => c.SidePosition < 0).SelectMany(cp => cp.Points).FirstOrDefault(cp => string.Equals(cp.Name, previousLeftPoint.Name)) == null)
                        {
                            if (previousLeftPoint.Connections == null)
                            {
                                previousLeftPoint.Connections = new List<ICrossSectionPointConnection>
                                {
                                    new CrossSectionPointConnection
                                        {
                                            ConnectionKind = CrossSectionPointConnectionKind.DayLight,
                                            To = left.Item2
                                        }
                                };
                            }
                            else
                            {
                                // A point already linked to this target gets no second connection,
                                // so repeated runs over the same sections keep one daylight link
                                // per pair.
                                if (previousLeftPoint.Connections.All(c => c.To != left.Item2))
                                {
                                    previousLeftPoint.Connections.Add(
                                        new CrossSectionPointConnection
                                            {
                                                ConnectionKind = CrossSectionPointConnectionKind.DayLight,
                                                To = left.Item2
                                            });
                                }
                            }
                        }
#endif

                        previousLeftPoint = left.Item2;
                        previousLeftPointSidePosition= left.Item1.SidePosition;
                    }
                    else
                    {
                        // A missing, point-less or closed outer component breaks the chain; the
                        // next section starts fresh instead of linking across the gap.
                        previousLeftPoint = null;
                        previousLeftPointSidePosition = -1;
                    }


                    // Mirror of the left side: ordering ascending and taking the last entry picks
                    // the largest offset, so offsets 4.0 and 15.0 pick the 15.0 component as the
                    // outermost right edge.
#if OTHER_DOMAIN_VERSION
                    right = components.Where(c => c.SidePosition > 0).Select(
                        cce =>
                            new Tuple<ICrossSectionComponent, ICrossSectionPoint, double>(
                                cce,
                                cce.Points.LastOrDefault(),
                            cce.Points.LastOrDefault()?.Coordinates.OfType<CoordinateY>().LastOrDefault()!= null  ?  cce.Points.Last().Coordinates.OfType<CoordinateY>().Last().Value : cce.Extensions.OfType<OffsetSection>().Last().EndOffset)).OrderBy(t => t.Item3)
                            .LastOrDefault();
#endif
                    if (right?.Item2 != null && !right.Item1.IsClosed())
                    {
                        // Same conditions as the left side, applied to components with positive
                        // side position.
#if OTHER_DOMAIN_VERSION
                        if (previousRightPoint != null
                                &&
                                (previousRightPointSidePosition != right.Item1.SidePosition
                                 || !string.Equals(previousRightPoint.Name, right.Item2.Name))
                                    && previousComps?.Where(cc => cc.SidePosition > 0).SelectMany(cp => cp.Points).FirstOrDefault(cp => string.Equals(cp.Name, previousRightPoint.Name)) == null
                                        && components.Where(c => c.SidePosition > 0).SelectMany(cp => cp.Points).FirstOrDefault(cp => string.Equals(cp.Name, previousRightPoint.Name)) == null)
                        {
                            if (previousRightPoint.Connections == null)
                            {
                                previousRightPoint.Connections = new List<ICrossSectionPointConnection>
                                {
                                    new CrossSectionPointConnection
                                        {
                                            ConnectionKind = CrossSectionPointConnectionKind.DayLight,
                                            To = right.Item2
                                        }
                                };
                            }
                            else
                            {
                                if (previousRightPoint.Connections.All(c => c.To != right.Item2))
                                {
                                    previousRightPoint.Connections.Add(
                                        new CrossSectionPointConnection
                                            {
                                                ConnectionKind = CrossSectionPointConnectionKind.DayLight,
                                                To = right.Item2
                                            });
                                }
                            }
                        }
#endif

                        previousRightPoint = right.Item2;
                        previousRightPointSidePosition = right.Item1.SidePosition;
                    }
                    else
                    {
                        // Resetting here keeps a right edge from linking to a point from before
                        // the gap.
                        previousRightPoint = null;
                        previousRightPointSidePosition = -1;
                    }

                    // Holds only the road part components of this section, which the next section
                    // checks for reused point names.
#if OTHER_DOMAIN_VERSION
                    previousComps = components;
#endif
                }
            }
        }
#endif
    }
}
