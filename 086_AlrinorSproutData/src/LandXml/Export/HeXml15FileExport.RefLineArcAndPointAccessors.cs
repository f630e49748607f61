namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Dom;
    using System.Linq;
    using System.Collections.Generic;
    using Alrinor.Sprout.Pcl;

    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Every setter here takes its target as object and casts it to the schema type. A target
        /// of any other type throws InvalidCastException, and a null target throws
        /// NullReferenceException. Under XmlSerializer, a value-type member is written only when
        /// its matching Specified flag is true. So each value setter below needs its flag set as
        /// well, or the value is silently left out of the file.
        /// </summary>
        internal static void SetRefLineArcStartPointNorthingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcStartPointNorthingSpecified = value;
        }

        /// <summary>
        /// This value is written only if the Northing Specified flag above is also set to true.
        /// Setting the flag without the value writes the default 0.0 as a real northing.
        /// </summary>
        internal static void SetRefLineArcStartPointNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcStartPointNorthing = value;
        }

        internal static void SetRefLineArcStartPointOrthoHtSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcStartPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineArcStartPointOrthoHt(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcStartPointOrthoHt = value;
        }

        internal static object GetArcMidPointId(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter)a).MidPointId;
        }

        /// <summary>
        /// The cast to string lets a null id through, and a null string member is omitted from the
        /// output element. Any other non-string object throws InvalidCastException.
        /// </summary>
        internal static void SetRefLineArc2ndPointId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointID = (string)b;
        }

        internal static void SetRefLineArc2ndPointEastingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointEastingSpecified = value;
        }

        internal static void SetRefLineArc2ndPointEasting(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointEasting = value;
        }

        internal static void SetRefLineArc2ndPointNorthingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointNorthingSpecified = value;
        }

        internal static void SetRefLineArc2ndPointNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointNorthing = value;
        }

        internal static void SetRefLineArc2ndPointOrthoHtSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineArc2ndPointOrthoHt(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArc2ndPointOrthoHt = value;
        }

        internal static object GetArcEndPointId(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter)a).EndPointId;
        }

        internal static void SetRefLineArcEndPointId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcEndPointID = (string)b;
        }

        /// <summary>
        /// The arc end point setters have no Specified companions here, unlike the start and second
        /// points. Whatever value they hold is emitted as it stands.
        /// </summary>
        internal static void SetRefLineArcEndPointEasting(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcEndPointEasting = value;
        }

        internal static void SetRefLineArcEndPointNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcEndPointNorthing = value;
        }

        internal static void SetRefLineArcEndPointOrthoHt(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcEndPointOrthoHt = value;
        }

        internal static void SetRefLineArcLengthSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcLengthSpecified = value;
        }

        /// <summary>
        /// Reads the arc length in the units of the stakeout model. No conversion is done on the
        /// way through.
        /// </summary>
        internal static double GetArcLength(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter)a).Length;
        }

        internal static void SetRefLineArcRadiusSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcRadiusSpecified = value;
        }

        /// <summary>
        /// Reads the radius as stored. Its sign and zero are passed on without any check.
        /// </summary>
        internal static double GetArcRadius(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter)a).Radius;
        }

        internal static void SetRefLineArcRadius(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineArcRadius = value;
        }

        internal static object GetReferenceFeature(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutReferenceFeatureParameter)a).ReferenceFeature;
        }

        internal static double GetPointChainage(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)a).Chainage;
        }

        internal static double GetPointHeightOffset(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)a).HeightOffset;
        }

        internal static void SetRefLineHtOffset(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineHtOffset = value;
        }

        internal static void SetRefLineOffsetSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineOffsetSpecified = value;
        }

        internal static double GetPointOffset(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)a).Offset;
        }

        internal static void SetRefLineOffset(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)a).RefLineOffset = value;
        }

        /// <summary>
        /// Returns the design position as an object. Callers cast it again before reading easting,
        /// northing or height.
        /// </summary>
        internal static object GetDesignPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult)a).DesignPosition;
        }

        internal static void SetRRDesignPointEastingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointEastingSpecified = value;
        }

        internal static void SetRRDesignPointEasting(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointEasting = value;
        }

        internal static void SetRRDesignPointNorthingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointNorthingSpecified = value;
        }

        internal static void SetRRDesignPointNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointNorthing = value;
        }

        internal static void SetRRDesignPointOrthoHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointOrthoHeightSpecified = value;
        }

        internal static void SetRRDesignPointOrthoHeight(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointOrthoHeight = value;
        }

        /// <summary>
        /// Decides which design height setter applies. When it returns true, the ellipsoidal height
        /// is the one to fill in, not the orthometric one.
        /// </summary>
        internal static bool IsPositionHeightEllipsoidal(object a)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.IsHeightEllipsoidal((Alrinor.Sprout.Dom.IPosition)a);
        }

        /// <summary>
        /// No ellipsoidal height value setter sits beside this flag. Setting it true writes
        /// whatever height value the object already holds.
        /// </summary>
        internal static void SetRRDesignPointEllHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRDesignPointEllHeightSpecified = value;
        }

        internal static object GetInteriorOrientationComparer()
        {
            // Returns a shared single instance, so no new comparer is made per call.
            return Alrinor.Sprout.Dom.Imaging.InteriorOrientationComparer.Instance;
        }

        internal static object GetLandXmlFileName()
        {
            return LandXmlFile.LandXmlFileName;
        }

        internal static object GetCatalog(object a)
        {
            return ((DataContext)a).Catalog;
        }

#if OTHER_DOMAIN_VERSION // CS0161
        internal static object CreateProjectForCatalog(object a)
        {
            // Builds the project element through the base exporter, so the project header matches
            // the LandXML 1.2 output.
            return LandXml12FileExport.CreateProject((Alrinor.Sprout.Workspace.IPersistenceCatalog)a);
        }
#endif

        internal static object GetOptions(object a)
        {
            return ((DataContext)a).Options;
        }

        /// <summary>
        /// A null list throws NullReferenceException, not a zero count. Callers need to check for
        /// null before asking.
        /// </summary>
        internal static int GetAlignmentsCount(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V12.Alignments>)a).Count;
        }

        /// <summary>
        /// ToArray takes a snapshot. Alignments added to the list afterwards do not appear in the
        /// array.
        /// </summary>
        internal static object AlignmentsToArray(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V12.Alignments>)a).ToArray();
        }

        /// <summary>
        /// Runs the base class surface creation inside the given operation unit. Surfaces are built
        /// as part of that unit of work.
        /// </summary>
        internal static void CallCreateSurfaces(object a, object b)
        {
#if OTHER_DOMAIN_VERSION // CS1540
            ((LandXml12FileExport)a).CreateSurfaces((Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)b);
#endif
        }

        internal static int GetSurfaceCount(object a)
        {
            return ((System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.Surface>)a).Count;
        }

        /// <summary>
        /// Replaces any surfaces already on the target. The array is assigned by reference, not
        /// copied.
        /// </summary>
        internal static void SetSurfaces(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.Surfaces)a).Surface = (Alrinor.Sprout.Data.LandXml.V12.Surface[])b;
        }

        /// <summary>
        /// The snapshot is the shape the serializer wants, since the schema members are arrays, not
        /// lists.
        /// </summary>
        internal static object PlanFeaturesToArray(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeature>)a).ToArray();
        }

        internal static object ParcelsToArray(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel>)a).ToArray();
        }

        /// <summary>
        /// Overwrites the whole Parcel array, so parcels have to be gathered in full before this
        /// call.
        /// </summary>
        internal static void SetParcels(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML)a).Parcel = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel[])b;
        }

        internal static void SetSurveys(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML)a).Survey = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurvey[])b;
        }

        internal static object TraversesToArray(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse>)a).ToArray();
        }

        internal static void SetFreeCodes(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML)a).FreeCodes = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLFreeCode[])b;
        }

        internal static object PointsToArray(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint>)a).ToArray();
        }

        /// <summary>
        /// Overwrites the whole Point array. A null argument leaves the element out of the output
        /// entirely.
        /// </summary>
        internal static void SetPoints(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML)a).Point = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint[])b;
        }

        /// <summary>
        /// This works only for a List of object. A typed list of any other element type throws
        /// InvalidCastException here.
        /// </summary>
        internal static int GetObjectListCount(object a)
        {
            return ((System.Collections.Generic.List<object>)a).Count;
        }

        /// <summary>
        /// Records the coordinate system kind the point was originally captured in. Importers can
        /// use it to tell the source frame apart from the frames added on export.
        /// </summary>
        internal static void SetOriginalCoordSysKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordSysKind value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinates)a).originalCoordSysKind = value;
        }

        internal static void SetOriginalGeodeticDatumKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticDatumKind value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinates)a).originalGeodeticDatumKind = value;
        }

        internal static void SetOriginalHeightKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.HeightKindType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinates)a).originalHeightKind = value;
        }

        internal static void SetAnnotation1(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointAnnotations)a).annotation1 = (string)b;
        }

        internal static object GetAnnotation2(object a)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)a).Annotation2;
        }

        internal static void SetAnnotation2(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointAnnotations)a).annotation2 = (string)b;
        }

        internal static void SetAnnotation3(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointAnnotations)a).annotation3 = (string)b;
        }

        internal static void SetAnnotation4(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointAnnotations)a).annotation4 = (string)b;
        }

        internal static void SetCartesianY(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CartesianCoordinateType)a).y = value;
        }

        internal static void SetCartesianZ(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CartesianCoordinateType)a).z = value;
        }

        internal static void SetGeodeticLatSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).latSpecified = value;
        }

        internal static void SetGeodeticLonSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).lonSpecified = value;
        }

        /// <summary>
        /// Longitude and latitude are written only with their Specified flags set. A zero value is
        /// otherwise indistinguishable from a missing one.
        /// </summary>
        internal static void SetGeodeticLon(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).lon = value;
        }

        /// <summary>
        /// The ellipsoidal height, hghtE, and the orthometric height, hghthO, are separate members
        /// with separate flags. Setting both writes both heights for the same point.
        /// </summary>
        internal static void SetGeodeticEllipsoidalHeight(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).hghtE = value;
        }

        internal static void SetGeodeticOrthometricHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).hghthOSpecified = value;
        }

        internal static void SetGeodeticLat(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).lat = value;
        }

        internal static void SetGeodeticEllipsoidalHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).hghtESpecified = value;
        }

        internal static void SetGeodeticOrthometricHeight(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)a).hghthO = value;
        }

        internal static void SetGridNorthingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).nSpecified = value;
        }

        /// <summary>
        /// The grid setters follow the same rule: the value alone is not enough, and nSpecified or
        /// eSpecified must be set too.
        /// </summary>
        internal static void SetGridNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).n = value;
        }

        internal static void SetGridEastingSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).eSpecified = value;
        }

        internal static void SetGridEllipsoidalHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).hghtESpecified = value;
        }

        internal static void SetGridEllipsoidalHeight(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).hghtE = value;
        }

        internal static void SetGridOrthometricHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).hghthOSpecified = value;
        }

        internal static void SetGridOrthometricHeight(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)a).hghthO = value;
        }

        internal static void SetApplicationResults(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML)a).ApplicationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResults)b;
        }

        internal static void SetPointUniqueId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).uniqueID = (string)b;
        }

        /// <summary>
        /// Maps a point role onto the schema class. The mapping itself lives in ToPointClassType.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.PointClassType GetPointClassType(Alrinor.Sprout.Dom.PointRole pointRole)
        {
            return ToPointClassType(pointRole);
        }

        internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object a)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).PointRole;
        }

        /// <summary>
        /// The subclass is emitted only when SetSubclassSpecified is called with true.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.SubClassType GetSubClassType(Alrinor.Sprout.Dom.PointRole pointRole)
        {
            return ToSubClassType(pointRole);
        }

        internal static object GetAbstractPoint(object a)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).AbstractPoint;
        }

        internal static void SetPointCode(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).PointCode = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointCode)b;
        }

        internal static object GetPointInfo(object a)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).Info;
        }

        internal static object GetPointCode(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).PointCode;
        }

        internal static void SetCodeInformation(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointCode)a).codeInformation = (string)b;
        }

        /// <summary>
        /// Used to decide whether an Annotations element is created at all. Points without
        /// annotations get no empty element.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CS0161
        internal static bool HasPointAnnotations(object a)
        {
            return Alrinor.Sprout.Dom.Extensions.PointInfoExtensions.HasAnnotations((Alrinor.Sprout.Dom.IPointInfo)a);
        }
#endif

        internal static object CallCreatePointAnnotations(object a)
        {
            return CreatePointAnnotations(a);
        }

        internal static void SetPointAnnotations(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).Annotations = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointAnnotations)b;
        }

        internal static object GetPointPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).Position;
        }

        internal static bool IsControlPoint(object a)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.IsControl((Alrinor.Sprout.Dom.ITechnicalPoint)a);
        }

        internal static void SetCoordinates(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateType)a).Coordinates = (Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinates)b;
        }

        internal static object GetCoordinates(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateType)a).Coordinates;
        }

        internal static void SetWgs84Cartesian(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesWGS84)a).Cartesian = (Alrinor.Sprout.Data.LandXml.HeXml.V15.CartesianCoordinateType)b;
        }

        /// <summary>
        /// The boolean result reports whether the conversion could be made. When it is false, the
        /// geodetic WGS84 block should not be filled from the position.
        /// </summary>
        internal static bool ConvertWgs84CartesianToEllipsoidal(object a)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.ConvertWGS84CartesianToEllipsoidal((Alrinor.Sprout.Dom.IPosition)a);
        }

        internal static void SetWgs84Geodetic(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesWGS84)a).Geodetic = (Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesWGS84Geodetic)b;
        }

        internal static void SetLocalGrid(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesLocal)a).Grid = (Alrinor.Sprout.Data.LandXml.HeXml.V15.GridCoordinateType)b;
        }

        internal static void SetLocalGeodetic(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesLocal)a).Geodetic = (Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticCoordinateType)b;
        }

        internal static void SetLocalCartesian(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesLocal)a).Cartesian = (Alrinor.Sprout.Data.LandXml.HeXml.V15.CartesianCoordinateType)b;
        }

        internal static object FormatString(object a, object b, object c)
        {
            // The provider decides the decimal separator and digit grouping. A null provider falls
            // back to the current thread culture, so the same coordinates can format differently
            // on different machines. A null format string throws ArgumentNullException. The third
            // argument must be an object array, or the cast fails first.
            return string.Format((System.IFormatProvider)a, (string)b, (object[])c);
        }

        internal static void SetLocalCoordinates(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinates)a).Local = (Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesLocal)b;
        }

        internal static void SetPointQuality(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).PointQuality = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)b;
        }

        internal static void SetSubclassSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).subclassSpecified = value;
        }

        internal static void SetSubclass(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.SubClassType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPoint)a).subclass = value;
        }

        internal static object GetTransformationSetProvider(object a)
        {
            return ((DataContext)a).TransformationSetProvider;
        }

        internal static object GetLocalGridPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).LocalGridPosition;
        }

        internal static object GetLocalGeodetic(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateTypeCoordinatesLocal)a).Geodetic;
        }

        internal static object GetLocalEllipsoidalPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).LocalEllipsoidalPosition;
        }

        internal static object GetLocalCartesianPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).LocalCartesianPosition;
        }

        internal static object GetOrdinateProvider(object a)
        {
            return ((DataContext)a).OrdinateProvider;
        }

        internal static object GetPositionQuality(object a)
        {
            return ((Alrinor.Sprout.Dom.IPosition)a).Quality;
        }

        internal static double GetMeanError(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).MeanError;
        }

        /// <summary>
        /// The cofactor matrix is symmetric, so only the upper triangle is read. The mapping is Q11
        /// to Qxx, Q12 to Qxy, Q13 to Qxz, Q22 to Qyy, Q23 to Qyz and Q33 to Qzz.
        /// </summary>
        internal static double GetQ11(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q11;
        }

        /// <summary>
        /// Copied as it stands. No scaling by the mean error happens here.
        /// </summary>
        internal static void SetQxx(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).Qxx = value;
        }

        internal static double GetQ12(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q12;
        }

        internal static void SetQxy(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).Qxy = value;
        }

        internal static double GetQ13(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q13;
        }

        internal static void SetQxz(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).Qxz = value;
        }

        /// <summary>
        /// Q22 and Q23 have no setters in this part. Their targets are Qyy and Qyz.
        /// </summary>
        internal static double GetQ22(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q22;
        }

        internal static double GetQ23(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q23;
        }

        internal static double GetQ33(object a)
        {
            return ((Alrinor.Sprout.Dom.IQuality)a).Q33;
        }

        internal static void SetQzz(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).Qzz = value;
        }

        /// <summary>
        /// The CQ values are written only when their Specified flags are true. A point without a
        /// computed quality should leave these flags false, rather than writing zeros.
        /// </summary>
        internal static void SetCQPosSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).CQPosSpecified = value;
        }

        internal static void SetCQPos(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).CQPos = value;
        }

        internal static void SetCQHeightSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).CQHeightSpecified = value;
        }

        /// <summary>
        /// The flag is set on its own here. The CQ3D value has no setter beside it.
        /// </summary>
        internal static void SetCQ3DSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPointPointQuality)a).CQ3DSpecified = value;
        }

        /// <summary>
        /// Replaces the CgPoint array of the base schema object. Points written through this path
        /// use the 1.2 types, not the extended ones.
        /// </summary>
        internal static void SetCgPoints(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.CgPoints)a).CgPoint = (Alrinor.Sprout.Data.LandXml.V12.CgPoint[])b;
        }
    }
}
