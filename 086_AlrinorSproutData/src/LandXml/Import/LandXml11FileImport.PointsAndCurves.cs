using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Math;
    using Math.Units;
    using V11;
    using Vector3D = Alrinor.Sprout.Math.Vector3D;

    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        #region Methods

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Returns null only when pointType is null, because GetOrCreateTechnicalPoint maps a null
        /// PointType to null.
        /// </summary>
        private Dom.TechnicalPoint GetOrCreateMeasuredTechnicalPoint(PointType pointType)
        {
            Dom.TechnicalPoint measuredTechnicalPoint;
            Dom.ICoordinateReferenceSystem measuredTechnicalPointCoordinateReferenceSystem;
            Dom.IPosition measuredTechnicalPointPosition;
            Dom.TechnicalPoint knownTechnicalPoint;

#if OTHER_DOMAIN_VERSION
            measuredTechnicalPoint = GetOrCreateTechnicalPoint(pointType);
#endif

            if (measuredTechnicalPoint == null)
            {
                return null;
            }

            measuredTechnicalPointCoordinateReferenceSystem = Dom.TechnicalPointExtensions.CRS(measuredTechnicalPoint);
            measuredTechnicalPointPosition = measuredTechnicalPoint.Position;

            if (measuredTechnicalPointCoordinateReferenceSystem != null)
            {
                // A projected CRS paired with a position that is not on a plane cannot hold as
                // projected, so the point is moved to a local measurement frame instead.
#if OTHER_DOMAIN_VERSION
                if (measuredTechnicalPointCoordinateReferenceSystem.IsProjected && !Dom.PositionExtensions.IsPlane(measuredTechnicalPointPosition))
                {
                    measuredTechnicalPointCoordinateReferenceSystem.CoordinateSystem = Dom.CoordinateSystem.Local;
                    measuredTechnicalPointCoordinateReferenceSystem.GeodeticDatumKind = Dom.GeodeticDatumKind.MeasurementFrame;
                }
                else if (measuredTechnicalPointCoordinateReferenceSystem.IsLocal &&
                         measuredTechnicalPointCoordinateReferenceSystem.CoordinateSystem == Dom.CoordinateSystem.None)
                {
                    measuredTechnicalPointCoordinateReferenceSystem.CoordinateSystem = Dom.CoordinateSystem.Local;
                }
#endif
            }

            // When the file gives no role, the role of an already known point with the same pntRef
            // is reused. Otherwise, including when pntRef is null or empty, the role is Unknown.
            if (!pointType.roleSpecified)
            {
                measuredTechnicalPoint.PointRole = !string.IsNullOrEmpty(pointType.pntRef) && TechnicalPoints.TryGetValue(pointType.pntRef, out knownTechnicalPoint)
                                                       ? knownTechnicalPoint.PointRole
                                                       : Dom.PointRole.Unknown;
            }

            return measuredTechnicalPoint;
        }
#endif

        /// <summary>
        /// An existing technical point found by pntRef takes precedence over the inline
        /// coordinates. Only when the lookup yields null is a bare position built from pointType.
        /// </summary>
        private IPoint3 GetOrCreatePoint3(PointType pointType)
        {
            Dom.TechnicalPoint technicalPoint;

            if (pointType == null)
            {
                throw new ArgumentNullException(nameof(pointType));
            }

            technicalPoint = GetTechnicalPoint(pointType.pntRef);

            return technicalPoint != null ? technicalPoint : CreatePosition(pointType);
        }

#if OTHER_DOMAIN_VERSION
        private Dom.TechnicalPoint GetOrCreateTechnicalPoint(PointType pointType)
        {
#if OTHER_DOMAIN_VERSION
            return pointType != null ? GetOrCreateTechnicalPoint(pointType.pntRef, pointType.name, CreatePosition(pointType), pointType.desc, pointType.code) : null;
#endif
        }
#endif

        private bool TryGetTransitionCurveComponents(Spiral spiral, out IPoint3 startPoint, out IPoint3 endPoint, out double length, out double radiusIn, out double radiusOut,
                                                     out Vector3D normal)
        {
            PointType startPointType;
            PointType centrePointType;
            PointType endPointType;
            IPoint3 centrePoint;

            length = double.NaN;
            radiusIn = double.NaN;
            radiusOut = double.NaN;
            normal = Vector3D.Undefined;

            startPointType = LandXmlFileExtensions.ChoiceElement(spiral.Items, spiral.ItemsElementName, ItemsChoiceType1.Start);
            centrePointType = LandXmlFileExtensions.ChoiceElement(spiral.Items, spiral.ItemsElementName, ItemsChoiceType1.PI);
            endPointType = LandXmlFileExtensions.ChoiceElement(spiral.Items, spiral.ItemsElementName, ItemsChoiceType1.End);

            startPoint = startPointType != null ? GetOrCreatePoint3(startPointType) : null;
            centrePoint = centrePointType != null ? GetOrCreatePoint3(centrePointType) : null;
            endPoint = endPointType != null ? GetOrCreatePoint3(endPointType) : null;

            // All three of start, PI and end are required. If any is missing, the method returns
            // false with length, radii and normal still NaN or undefined, while the point outputs
            // keep whatever was resolved.
            if (startPoint == null || centrePoint == null || endPoint == null)
            {
                return false;
            }

            length = spiral.length.ToDistance(LinearUnit);

            // Infinity is passed through unconverted, because a unit conversion applied to an
            // infinite radius would have nothing meaningful to scale.
            radiusIn = !double.IsInfinity(spiral.radiusStart) ? spiral.radiusStart.ToDistance(LinearUnit) : spiral.radiusStart;

            // A zero radius at either end marks a straight tangent, so it becomes positive
            // infinity. After this step, zero never reaches the rotation handling below.
            if (radiusIn == 0d)
            {
                radiusIn = double.PositiveInfinity;
            }

            radiusOut = !double.IsInfinity(spiral.radiusEnd) ? spiral.radiusEnd.ToDistance(LinearUnit) : spiral.radiusEnd;

            if (radiusOut == 0d)
            {
                radiusOut = double.PositiveInfinity;
            }

            // The normal is the cross product of the unit chords start→PI and PI→end, so it points
            // one way for a left turn and the other for a right turn.
#if OTHER_DOMAIN_VERSION
            normal = startPoint.VectorTo(centrePoint).Normalized().Cross(Point3.VectorFromPoints(centrePoint, endPoint).Normalized());
#endif

            // For counterclockwise spirals the normal is flipped and finite positive radii are
            // negated, so a left-turning spiral carries negative radii. A radius already negative
            // stays as it is, and infinite radii keep their sign.
            if (spiral.rot == clockwise.ccw)
            {
                normal = normal.Invert();

                if (!double.IsInfinity(radiusIn) && Math.Sign(radiusIn) > 0)
                {
                    radiusIn = -radiusIn;
                }

                if (!double.IsInfinity(radiusOut) && Math.Sign(radiusOut) > 0)
                {
                    radiusOut = -radiusOut;
                }
            }

            return true;
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> CreateParcelCurves(CoordGeom coordGeom)
        {
#if OTHER_DOMAIN_VERSION
            return CreateCurves(coordGeom, Base.CoordGeomKind.Parcel);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private ContourLine2 CreateContourLine(Contour countourLine)
        {
#if OTHER_DOMAIN_VERSION
            return new ContourLine2(countourLine.elev.ToDistance(LinearUnit), ParsePntList2D(countourLine.PntList2D));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> CreatePlanFeatureCurves(CoordGeom coordGeom)
        {
#if OTHER_DOMAIN_VERSION
            return CreateCurves(coordGeom, Base.CoordGeomKind.PlanFeature);
#endif
        }
#endif

        private Dom.Infrastructure.StationEquation CreateStationEquation(StaEquation staEquation)
        {
            Dom.Infrastructure.StationEquation stationEquation;

            stationEquation = new Dom.Infrastructure.StationEquation();
            stationEquation.Description = staEquation.desc;
            // When staBack is absent, staInternal stands in for the back station. Both values are
            // converted to the file's linear unit.
#if OTHER_DOMAIN_VERSION
            stationEquation.BackStation = staEquation.staBackSpecified ? staEquation.staBack.ToDistance(LinearUnit) : staEquation.staInternal.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            stationEquation.AheadStation = staEquation.staAhead.ToDistance(LinearUnit);
#endif

            return stationEquation;
        }

        private KeyValuePair<string, Dom.TechnicalPoint> CreateTraverseControlPoint(Feature controlPoint)
        {
            return GetTPSTraverseControlPoint(LandXmlFileExtensions.ToDictionary(controlPoint));
        }

        private Dom.Tps.Applications.TPSTraverseSetup CreateTraverseSetup(Property property)
        {
            Dom.Tps.TPSInstrumentSetup instrumentSetup;

            // The property value is used as the key of an instrument setup already read. An
            // unknown key yields null instead of a setup without an instrument.
            if (!TPSInstrumentSetups.TryGetValue(property.value, out instrumentSetup))
            {
                return null;
            }

            return new Dom.Tps.Applications.TPSTraverseSetup { InstrumentSetup = instrumentSetup };
        }

        #endregion

        //-------------------------------------------------------------------------------

        private bool HasDifferentTransformationSetKind(Dom.CoordinateSystems.ITransformationSet transformationSet)
        {
            // Compares the given set's kind with the kind of this import's own TransformationSet.
            return transformationSet.TransformationSetKind != TransformationSet.TransformationSetKind;
        }
    }

    // End of Class
}
