/*
 * Decides whether a technical point should be drawn and builds the sprite shape for its point
 * symbol. IsVisible runs an ordered chain of checks against the workspace query cache and the
 * visibility of the TPS observation layer, and the first rule that matches decides the result. The
 * rectangle helpers map a point role, or a decorator, to a 12-by-12 cell in a single row.
 * CreatePointIconShape pairs that cell with the point's position in a sprite placed on the
 * predefined Point layer.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// The order of the checks matters: a point inside an MVS trajectory is hidden even when
        /// IsAlwaysVisible would return true, because that test comes first.
        /// </summary>
        public bool IsVisible(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint.IsInsideMvsTrajectory())
                return false;
            if (technicalPoint.IsAlwaysVisible())
                return true;
            // Setup points return from this block in every case, so they never reach the
            // measurement and role checks below.
            if (technicalPoint.IsSetupPoint())
            {
                // While the TPS observation layer is hidden, a setup point disappears as soon as
                // any one of its TPS instrument setups passes IsFilteredSetup. While the layer is
                // shown, this check is skipped.
                if (!this.predefinedLayers.TPSObservation.IsVisible &&
                    this.queryCache.TechnicalPointToTPSInstrumentSetup[technicalPoint].Any(IsFilteredSetup))
                    return false;
                // Positioning crosses are shown without needing a setup entry. Any other setup
                // point is shown only when the cache maps it to a setup.
                if (technicalPoint.PointRole == PointRole.PositioningCross)
                    return true;
                return this.queryCache.TechnicalPointToSetup.ContainsKey(technicalPoint);
            }
            // This is the same layer-off filter as for setups, applied here to the measurements
            // linked to this point through IsFilteredMeasurement.
            if (!this.predefinedLayers.TPSObservation.IsVisible &&
                this.queryCache.TechnicalPointToMeasurement[technicalPoint].Any(IsFilteredMeasurement))
                return false;
            // Only fictitious and base points go on to the remaining checks. Every other role is
            // visible once it gets this far.
            if (technicalPoint.PointRole != PointRole.FictitiousPoint && technicalPoint.PointRole != PointRole.Base)
                return true;
            // The cast to object forces a reference comparison, so any overloaded == on the point
            // type is bypassed. A fictitious or base point with no abstract point is shown.
            if ((object) technicalPoint.AbstractPoint == null)
                return true;
            if (technicalPoint.AbstractPoint.IsAlwaysVisible())
                return true;
            IAbstractPoint abstractPoint = (IAbstractPoint) technicalPoint.AbstractPoint;
            // A point tied to a setup or to a feature stays visible whatever its GNSS baselines
            // are.
            if (this.queryCache.TechnicalPointToSetup.ContainsKey(technicalPoint))
                return true;
            if (this.queryCache.TechnicalPointToFeature.ContainsKey(technicalPoint))
                return true;
            // A point with no GNSS baseline in either direction is shown. A point that has
            // baselines is shown only if it also has at least one proposed baseline from
            // gnssProposedBaselineEstablisher.
            if (this.queryCache.TargetAbstractPointToGNSSBaseline[abstractPoint].Count == 0 &&
                this.queryCache.SourceAbstractPointToGNSSBaseline[abstractPoint].Count == 0)
                return true;
            return this.gnssProposedBaselineEstablisher.Value.AbstractPointToGNSSProposedBaseline[abstractPoint].Count > 0;
        }

        /// <summary>
        /// Each role maps to a 12-by-12 cell in one row at y = 0, and the cell's x equals its index
        /// times 12. For example, TPSSetup at x = 96 is index 8, the ninth cell.
        /// </summary>
        protected static Rectangle2 GetPointSymbolSourceRectangle(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.Measured:
                    return new Rectangle2(0.0, 0.0, 12.0, 12.0);
                case PointRole.DerivedPoint:
                    return new Rectangle2(12.0, 0.0, 12.0, 12.0);
                case PointRole.FictitiousPoint:
                    return new Rectangle2(24.0, 0.0, 12.0, 12.0);
                case PointRole.Base:
                    return new Rectangle2(36.0, 0.0, 12.0, 12.0);
                case PointRole.MeasuredOffset:
                    return new Rectangle2(48.0, 0.0, 12.0, 12.0);
                case PointRole.TunnelReference:
                    return new Rectangle2(60.0, 0.0, 12.0, 12.0);
                case PointRole.TrackLine:
                    return new Rectangle2(72.0, 0.0, 12.0, 12.0);
                case PointRole.PointOnLine:
                    return new Rectangle2(84.0, 0.0, 12.0, 12.0);
                case PointRole.TPSSetup:
                    return new Rectangle2(96.0, 0.0, 12.0, 12.0);
                case PointRole.TemperatureMeasurement:
                    return new Rectangle2(108.0, 0.0, 12.0, 12.0);
                case PointRole.PositionChanged:
                    return new Rectangle2(120.0, 0.0, 12.0, 12.0);
                case PointRole.EccentricPosition:
                    return new Rectangle2(132.0, 0.0, 12.0, 12.0);
                case PointRole.FreeStation:
                    return new Rectangle2(144.0, 0.0, 12.0, 12.0);
                case PointRole.TunnelMeasurement:
                    return new Rectangle2(156.0, 0.0, 12.0, 12.0);
                case PointRole.LevelSetup:
                    return new Rectangle2(168.0, 0.0, 12.0, 12.0);
                case PointRole.LevelingMeasurement:
                    return new Rectangle2(180.0, 0.0, 12.0, 12.0);
                case PointRole.GenericTargetPointSelected:
                    return new Rectangle2(192.0, 0.0, 12.0, 12.0);
                case PointRole.GenericTargetPoint:
                    return new Rectangle2(204.0, 0.0, 12.0, 12.0);
                case PointRole.GNSSRover:
                    return new Rectangle2(216.0, 0.0, 12.0, 12.0);
                case PointRole.GNSSSetup:
                    return new Rectangle2(228.0, 0.0, 12.0, 12.0);
                case PointRole.GNSSBaseStation:
                    return new Rectangle2(240.0, 0.0, 12.0, 12.0);
                case PointRole.GNSSProposedBaseStation:
                    return new Rectangle2(252.0, 0.0, 12.0, 12.0);
                case PointRole.LevelingSetupCalculated:
                    return new Rectangle2(264.0, 0.0, 12.0, 12.0);
                case PointRole.LevelingSetupMeasured:
                    return new Rectangle2(276.0, 0.0, 12.0, 12.0);
                case PointRole.LaserTracker:
                    return new Rectangle2(288.0, 0.0, 12.0, 12.0);
                case PointRole.Origin:
                    return new Rectangle2(300.0, 0.0, 12.0, 12.0);
                case PointRole.Floor:
                    return new Rectangle2(312.0, 0.0, 12.0, 12.0);
                case PointRole.SetupReferencePoint:
                    return new Rectangle2(324.0, 0.0, 12.0, 12.0);
                case PointRole.AlignmentMarks:
                    return new Rectangle2(336.0, 0.0, 12.0, 12.0);
                case PointRole.ComputedPoint:
                    return new Rectangle2(348.0, 0.0, 12.0, 12.0);
                case PointRole.MeasuredPointWithInfo:
                    return new Rectangle2(360.0, 0.0, 12.0, 12.0);
                case PointRole.MeasuredOffsetForThreeD:
                    return new Rectangle2(372.0, 0.0, 12.0, 12.0);
                case PointRole.MeasuredOffsetForThreeDCaptured:
                    return new Rectangle2(384.0, 0.0, 12.0, 12.0);
                case PointRole.VectorEndPoint:
                    return new Rectangle2(396.0, 0.0, 12.0, 12.0);
                case PointRole.PreviewPoint:
                    return new Rectangle2(408.0, 0.0, 12.0, 12.0);
                case PointRole.ReferencePoint:
                    return new Rectangle2(420.0, 0.0, 12.0, 12.0);
                case PointRole.PositioningCross:
                    return new Rectangle2(432.0, 0.0, 12.0, 12.0);
                case PointRole.ThreeDTotalStationMeasuredPoint:
                    return new Rectangle2(444.0, 0.0, 12.0, 12.0);
                case PointRole.ThreeDTotalStationDerivedPoint:
                    return new Rectangle2(456.0, 0.0, 12.0, 12.0);
                case PointRole.GCPosition:
                    return new Rectangle2(468.0, 0.0, 12.0, 12.0);
                case PointRole.GCPositionCaptured:
                    return new Rectangle2(480.0, 0.0, 12.0, 12.0);
                case PointRole.BackupPoint1:
                    return new Rectangle2(492.0, 0.0, 12.0, 12.0);
                case PointRole.BackupPoint2:
                    return new Rectangle2(504.0, 0.0, 12.0, 12.0);
                // Selected variants reuse the cell of their unselected role. This one shares x =
                // 252 with GNSSProposedBaseStation, and OriginSelected below shares x = 300 with
                // Origin.
                case PointRole.ProposedBaseStationSelected:
                    return new Rectangle2(252.0, 0.0, 12.0, 12.0);
                case PointRole.OriginSelected:
                    return new Rectangle2(300.0, 0.0, 12.0, 12.0);
                // Any role not listed falls back to the Measured cell at x = 0 instead of
                // throwing, so an unlisted role draws the Measured symbol without any error.
                default:
                    return new Rectangle2(0.0, 0.0, 12.0, 12.0);
            }
        }

        /// <summary>
        /// Builds the sprite from the point's current role and position, using the cell chosen by
        /// GetPointSymbolSourceRectangle. It then wraps the sprite with objectReference, taking its
        /// style and layer from the predefined Point layer. Because the method is virtual, a
        /// subclass can supply a different icon shape.
        /// </summary>
        protected virtual LayeredStyledShape CreatePointIconShape(ITechnicalPoint technicalPoint, IPosition position, IObjectReference objectReference)
        {
            return new LayeredStyledShape(objectReference, (IShape) new StaticSprite<PointRole>(
                                                                                                technicalPoint.PointRole, (IComparer<PointRole>) PointRoleComparer.Instance, (IPoint3) position, true,
                                                                                                (IPoint2) StyledShapeFactory.PointSymbolInsertionPoint, GetPointSymbolSourceRectangle(technicalPoint.PointRole),
                                                                                                0.0f, Color.White), (IShapeStyle) this.predefinedLayers.Point.Style, (ILayer) this.predefinedLayers.Point);
        }

        /// <summary>
        /// Uses the decorator's underlying enum value as the cell index, so a decorator with value
        /// 3 gets x = 36. This holds only while the decorator values run from 0 in steps of one, in
        /// the same order as the cells.
        /// </summary>
        private static Rectangle2 GetPointDecoratorSourceRectangle(StyledShapeFactory.PointDecorator pointDecorator)
        {
            return new Rectangle2((double) pointDecorator * 12.0, 0.0, 12.0, 12.0);
        }
    }
}
