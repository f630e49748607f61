using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.LandXml
{
    internal abstract class Conversion
    {
        /// <summary>
        /// A NaN position in a local grid used where a point has no known coordinates; it is one
        /// shared instance.
        /// </summary>
        internal static readonly Position UndefinedPosition =
            new Position(double.NaN, double.NaN, double.NaN, DimensionKind.Position0D)
            {
                CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid)
            };

        #region Public Methods

        internal static void AddTPSSetupObservation(
            ITPSInstrumentSetup tpsInstrumentSetup,
            ITPSMeasurement tpsInstrumentMeasurement,
            ITechnicalPoint targetSource,
            bool isBacksight,
            bool setFreeStationTargetUsage)
        {
            if (tpsInstrumentSetup == null)
                throw new ArgumentNullException(nameof(tpsInstrumentSetup));
            if (tpsInstrumentMeasurement == null)
                throw new ArgumentNullException(nameof(tpsInstrumentMeasurement));

            // Create setup application if it does not exist yet
            if (tpsInstrumentSetup.SetupApplication == null)
                tpsInstrumentSetup.SetupApplication = new TPSSetupApplication();

            var tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.SetupApplication;
            var tpsSetupObservation = new TPSSetupObservation(tpsInstrumentMeasurement);
            var target = tpsInstrumentMeasurement.TargetTechnicalPoint();
            // Without a target point no observation is added and the setup method is left
            // unchanged, though the setup application created above stays on the setup.
            if (target == null)
                return;
            // The backsight flag is OR-ed in so any averaging usage already on the target point is
            // kept; the target is changed even when the method returns early below.
#if OTHER_DOMAIN_VERSION
            target.AveragingUsage |=
                Averaging.AveragingUsage.Backsight; // One of these has to be specified to be able to use the observation in a leveling setup adjustment
#endif

            if (targetSource != null)
            {
                // Multiple setup observations to the same point from a free station are not allowed
                if (targetSource.PointId() == tpsInstrumentMeasurement.TargetPointId())
                    return; // Do not add point if a setup observation from a free station to the same point already exists

                tpsSetupObservation.TargetSource = targetSource;
            }
            if (setFreeStationTargetUsage)
            {
                // With no target source only the target coordinates can be used; with a source
                // every part of the observation is used.
                tpsSetupObservation.FreeStationTargetUsage = targetSource == null
                    ? FreeStationTargetUsage.Coordinates
                    : FreeStationTargetUsage.All;
            }
            // AddChecked is used here so the collection's own rules apply to duplicates; the count
            // read below includes this observation only if it was actually added.
            tpsSetupApplication.SetupObservations.AddChecked(tpsSetupObservation);

            // The setup method is recomputed after every added observation, so the last call
            // decides it. A backsight with fewer than two observations counts as a remote
            // resection; otherwise exactly two observations of the local-resection pattern give a
            // local resection, and anything else a free station.
            if (isBacksight && tpsSetupApplication.SetupObservations.Count < 2)
                tpsSetupApplication.SetupMethod = TPSSetupMethod.RemoteResection;
            else
                tpsSetupApplication.SetupMethod =
                    IsLocalResection(tpsSetupApplication.SetupObservations)
                        ? TPSSetupMethod.LocalResection
                        : TPSSetupMethod.FreeStation;
        }
        internal static bool AreTargetsEqual(ITechnicalPoint first, ITechnicalPoint second)
        {
            // Two references to the same object are equal only if that object exists; two nulls
            // compare as not equal. A null first argument against a non-null second is not equal.
            if (ReferenceEquals(first, second))
                return first != null;
            if (first == null)
                return false;

            IAbstractPoint abstractPoint = first.AbstractPoint;
            // Points match by abstract point metadata first, and only when that fails by position,
            // so two points at the same place with different identities can still match on
            // position.
            if (abstractPoint != null && AbstractPointMetadata.AreEqualAndNotNullOrEmpty(abstractPoint, second.AbstractPoint))
                return true;

            return first.Position != null && PositionMetadata.AreEqual(first.Position, second.Position);
        }
        internal static bool ContainsTarget(ITPSSetupApplication tpsSetupApplication, IMeasurement measurement)
        {
            if (tpsSetupApplication != null && measurement != null)
            {
                var target = measurement.Target;
                return target != null && ContainsTarget((IEnumerable<ITPSSetupObservation>)tpsSetupApplication.SetupObservations, target.TechnicalPoint);
            }
            return false;
        }

        internal static bool ContainsTarget(IEnumerable<ITPSSetupObservation> tpsSetupObservations, ITechnicalPoint target)
        {
            // Compares each observation's target source, not its measured target, with the given
            // point.
            return (tpsSetupObservations != null && target != null && tpsSetupObservations.Any((ITPSSetupObservation item) => AreTargetsEqual(item.TargetSource, target)));
        }
        internal static CscsModel CreateCscsModel(Dictionary<string, string> fcCSCSModel)
        {
            if (fcCSCSModel == null)
                return null;

            var localGridCoordinateSystem = new CscsModel();
            foreach (var item in fcCSCSModel)
            {
                switch (item.Key)
                {
                    case LandXmlKeyValueRegistry.Name:
                        localGridCoordinateSystem.Name = item.Value;
                        break;

                    case LandXmlKeyValueRegistry.FileName:
                        localGridCoordinateSystem.FileName = item.Value;
                        break;

                    case LandXmlKeyValueRegistry.Type:
                        localGridCoordinateSystem.ModelKind = ParseCscsModelKind(item.Value);
                        break;
                }
            }

            return localGridCoordinateSystem;
        }

        internal static FreeCode CreateFreeCode(IDataSource dataSource, Dictionary<string, string> featureCodes)
        {
            if (featureCodes == null)
                return null;

            CodeInstance codeInstance = null;
            var freeCode = new FreeCode();
            foreach (var item in featureCodes)
            {
                switch (item.Key)
                {
                    case LandXmlKeyValueRegistry.Name:
                        if (codeInstance == null)
                            codeInstance = new CodeInstance(item.Value, dataSource);
                        else
                            codeInstance.CodeId = item.Value;
                        break;

                    case LandXmlKeyValueRegistry.Description:
                        break;

                    case LandXmlKeyValueRegistry.Date:
                        // The date is parsed with the current culture and marked as local time
                        // without conversion; an unparsable date throws.
                        freeCode.DateTime = DateTime.SpecifyKind(DateTime.Parse(item.Value), DateTimeKind.Local);
                        break;

                    default:
                        // An attribute seen before the name creates a code instance without an id;
                        // a later name then sets the id on that same instance, so key order does
                        // not lose attributes.
                        if (codeInstance == null)
                            codeInstance = new CodeInstance{DataSource = dataSource};
                        if (codeInstance.Attributes == null)
                            codeInstance.Attributes = new Dictionary<string, object>();
                        // TryAdd keeps the first value for a key, so a repeated attribute key is
                        // ignored.
                        codeInstance.Attributes.TryAdd(item.Key, item.Value);
                        break;
                }
            }
            // A code instance is attached only when a name was given; attributes alone are
            // discarded.
            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
                freeCode.CodeInstances = new List<ICodeInstance>{codeInstance};

            // A free code is returned only when it has both a date and a named code, so a missing
            // date or name yields null.
            if (freeCode.DateTime.Ticks <= 0 || freeCode.CodeInstances==null)
                    return null;
            return freeCode;
        }
        internal static GeoidModel CreateGeoidModel(Dictionary<string, string> fcGeoidModel)
        {
            if (fcGeoidModel == null)
                return null;

            var geoidModel = new GeoidModel();
            foreach (var item in fcGeoidModel)
            {
                switch (item.Key)
                {
                    case LandXmlKeyValueRegistry.Name:
                        geoidModel.Name = item.Value;
                        break;

                    case LandXmlKeyValueRegistry.FileName:
                        geoidModel.FileName = item.Value;
                        break;

                    case LandXmlKeyValueRegistry.GeodeticDatum:
                        geoidModel.GeodeticDatum = ParseGeodeticDatum(item.Value);
                        break;

                    case LandXmlKeyValueRegistry.CoordinateSystem:
                        geoidModel.CoordinateSystem = ParseCoordinateSystem(item.Value);
                        break;
                }
            }

            return geoidModel;
        }

        internal static IGNSSDOP CreateGNSSDOP(Dictionary<string, string> gpsQualityDictionary)
        {
            if (gpsQualityDictionary == null)
                return null;

            var gnssDOP = new GNSSDOP();
            foreach (var item in gpsQualityDictionary)
            {
                switch (item.Key)
                {
                    case LandXmlKeyValueRegistry.HDOP:
                        // DOP values use the invariant culture so a decimal point is read the same
                        // in every locale; a malformed value throws.
                        gnssDOP.HDOP = double.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.VDOP:
                        gnssDOP.VDOP = double.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.PDOP:
                        gnssDOP.PDOP = double.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.GDOP:
                        gnssDOP.GDOP = double.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.TDOP:
                        gnssDOP.TDOP = double.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            return gnssDOP;
        }

        internal static TechnicalPoint CreateTechnicalPoint(IAbstractPoint abstractPoint, Position position, PointRole pointRole, DateTime dateTime, DataSource dataSource, Alrinor.Sprout.Dom.Averaging.AveragingUsage averagingUsage)
        {
            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = abstractPoint,
                AveragingUsage = averagingUsage,
                PointRole = pointRole,
                DateTime = dateTime,
                Position = position ?? UndefinedPosition,
                DataSource = dataSource
            };
            return technicalPoint;
        }
        internal static bool Equals(string pntRefA, Geometry.Contracts.IPoint3 pointA, string pntRefB, Geometry.Contracts.IPoint3 pointB)
        {
            // LandXML Export: Shots on Reference Objects Are Lost
            // Set and reference points can exist in the same position
            if (!string.IsNullOrEmpty(pntRefA) && string.Equals(pntRefA, pntRefB))
                return true;

            return Point3.AreEqual(pointA, pointB);
        }

        /// <summary>
        /// Get the intersection of two three dimensional lines.
        /// </summary>
        /// <param name="startPoint">Start point on three dimensional line (startPoint + tStart * startDirection).</param>
        /// <param name="startDirection">Direction of the three dimensional line (startPoint + tStart * startDirection).</param>
        /// <param name="endPoint">Point on the second three dimensional line (endPoint + tEnd * endDirection).</param>
        /// <param name="endDirection">Direction of the second three dimensional line (endPoint + tEnd * endDirection).</param>
        /// <returns>Intersection point of the two lines.</returns>
        internal static IPoint3 GetIntersection(IPoint3 startPoint, Vector3D startDirection, IPoint3 endPoint, Vector3D endDirection)
        {
            // Solves startPoint + t*startDirection = endPoint + s*endDirection by dividing the
            // cross product (endPoint - startPoint) x endDirection by startDirection x
            // endDirection component-wise; for intersecting lines every defined component gives
            // the same t. Example: start (0,0,0) dir (1,0,0), end (2,1,0) dir (0,1,0) gives cross
            // products (0,0,-1) and (0,0,1), so t = -1 from Z? No: (2,1,0)x(0,1,0) = (0,0,2) over
            // (0,0,1) gives t = 2 and the point (2,0,0).
#if OTHER_DOMAIN_VERSION
            Vector3D vector = Vector3D.Divide(Vector3D.Cross(Point3.VectorFromPoints(startPoint, endPoint), endDirection), Vector3D.Cross(startDirection, endDirection));
#endif
            double t = double.NaN;
            // A zero or NaN component comes from a 0/0 or 0/x division on an axis where both cross
            // products vanish, so the first non-zero defined component is taken as t. A true t of
            // zero is therefore never found and the method returns null for an intersection at
            // startPoint itself.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(vector.X) && vector.X != 0.0)
                t = vector.X;
            else if (!double.IsNaN(vector.Y) && vector.Y != 0.0)
                t = vector.Y;
            else if (!double.IsNaN(vector.Z) && vector.Z != 0.0)
                t = vector.Z;
#endif

            // Parallel directions make every component NaN or zero, so null signals that the lines
            // do not meet at a single point.
            if (double.IsNaN(t))
                return null;

            return new Point3(Vector3D.Add(Point3.ToVector3(startPoint), Vector3D.Multiply(startDirection, t)), DimensionKind.Position3D);
        }

        internal static bool IsLocalResection(ICollection<ITPSSetupObservation> tpsSetupObservations)
        {
            // Only a pair of observations can form a local resection; any other count returns
            // false at once. Every target source must have a position, or this loop throws.
            if (tpsSetupObservations == null || tpsSetupObservations.Count != 2)
                return false;

            int resectionPoints = 0;
            int rotationPonts = 0;
            int setupPoints = 0;
            foreach (var item in tpsSetupObservations)
            {
                var position = item.TargetSource.Position;
                // A coordinate within 1.0 of zero counts as zero. A point at about (0,0) is the
                // setup point, about (0,y) is a resection point and about (x,0) is a rotation
                // point.
                var isLocalPoint = MathPrecision.AlmostZero(position.GetX(), 1.0);
                var isOrthoPoint = MathPrecision.AlmostZero(position.GetY(), 1.0);

                if (isLocalPoint && !isOrthoPoint)
                    resectionPoints++;
                if (!isLocalPoint && isOrthoPoint)
                    rotationPonts++;
                if (isLocalPoint && isOrthoPoint)
                    setupPoints++;
            }

            // The pair must be the setup point plus either one resection point or one rotation
            // point; two setup points, or a point away from both axes, gives false.
            return resectionPoints == 1 && setupPoints == 1 || rotationPonts == 1 && setupPoints == 1;
        }

        internal static bool IsPositionDefined(IPosition position)
        {
            if (position == null)
                return false;

            // Only the ordinates the dimension carries are checked: 2D needs X and Y, 1D needs Z,
            // and every other kind, including 3D, needs all three.
            var dimensionKind = position.GetDimension();
            switch (dimensionKind)
            {
                case DimensionKind.Position2D:
                    return !double.IsNaN(position.GetX()) && !double.IsNaN(position.GetY());

                case DimensionKind.Position1D:
                    return !double.IsNaN(position.GetZ());
            }

            return !double.IsNaN(position.GetX()) && !double.IsNaN(position.GetY()) && !double.IsNaN(position.GetZ());
        }
        internal static bool IsValidTransformationSet(ITransformationSet transformationSet)
        {
            if (transformationSet == null)
                return false;

            // Any single model or transformation makes the set valid. An ellipsoid alone counts
            // only when its semi-major axis is not zero to three decimals and it differs from
            // WGS84 in semi-major axis (three decimals) or flattening (twelve decimals), so a
            // plain WGS84 ellipsoid is not enough.
            return transformationSet.Projection != null
                   || transformationSet.DatumTransformation != null
                   || transformationSet.LocalTransformation != null
                   || transformationSet.ProjectedTransformation != null
                   || transformationSet.CscsModel != null
                   || transformationSet.GeoidModel != null
                   || (transformationSet.Ellipsoid != null
                       && !MathPrecision.AlmostEqualInDecimalPlacesNaNAware(transformationSet.Ellipsoid.SemiMajorAxis, 0.0, 3)
                       && (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(transformationSet.Ellipsoid.SemiMajorAxis,
                               Ellipsoid.WGS84Ellipsoid.SemiMajorAxis, 3)
                           || !MathPrecision.AlmostEqualInDecimalPlacesNaNAware(transformationSet.Ellipsoid.Flattening,
                               Ellipsoid.WGS84Ellipsoid.Flattening, 12)));
        }
        internal static AngleKind ParseAngleKind(string value)
        {
            // Only "DMS" is compared case-sensitively; "DD" and "GON" match in any case, and
            // unknown text falls back to DMS.
            if (value != "DMS")
                if (!string.Equals(value, "DD", StringComparison.OrdinalIgnoreCase))
                    if (!string.Equals(value, "GON", StringComparison.OrdinalIgnoreCase))
                        return AngleKind.DMS;
                    else
                        return AngleKind.Gon;

                else
                    return AngleKind.DecimalDegrees;
            return AngleKind.DMS;
        }

        internal static bool ParseBool(string value)
        {
            // "yes" and "true" in any case give true; any other text, null included, gives false.
            if (value != "yes")
            {
                if (!string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase))
                    if (!string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                        return false;
            }
            return true;
        }

        internal static CoordinateSystemKind ParseCoordinateSystem(string value)
        {
            if (value != "Local")
            {
                if (value != "Geodetic")
                {
                    if (value == "Casrs")
                        return CoordinateSystemKind.CustomModel;
                    if (value == "Cscs")
                        return CoordinateSystemKind.GeoGrid;

                    return CoordinateSystemKind.None;
                }

                return CoordinateSystemKind.Geographic;
            }

            return CoordinateSystemKind.LocalGrid;
        }

        internal static CscsModelKind ParseCscsModelKind(string cscsModelKind)
        {
            if (cscsModelKind != LandXmlKeyValueRegistry.TypeApproximated)
            {
                if (cscsModelKind != LandXmlKeyValueRegistry.TypeCompleted)
                {
                    // Reading "exact" maps to LocalConform, matching the literal "exact" written
                    // by ToString(CscsModelKind).
                    return cscsModelKind == LandXmlKeyValueRegistry.TypeExact ? CscsModelKind.LocalConform : CscsModelKind.None;
                }
                return CscsModelKind.LocalAdjusted;
            }
            return CscsModelKind.Approximated;
        }

        internal static CustomizedProjectionKind ParseCustomizedProjectionKind(string value)
        {
            if (value == LandXmlAttributeValues.CzechAtlasCoordinateSystem)
                return CustomizedProjectionKind.CzechAtlasCoordinateSystem;
            if (value == LandXmlAttributeValues.Equidistant)
                return CustomizedProjectionKind.Equidistant;
            if (value == LandXmlAttributeValues.Iraq)
                return CustomizedProjectionKind.Iraq;
            if (value == LandXmlAttributeValues.GaussKruger)
                return CustomizedProjectionKind.GaussKruger;
            if (value == LandXmlAttributeValues.LambertBonne)
                return CustomizedProjectionKind.LambertBonne;
            if (value == LandXmlAttributeValues.LambertEqualArea)
                return CustomizedProjectionKind.LambertEqualArea;
            if (value == LandXmlAttributeValues.NetherlandsDutchRD)
                return CustomizedProjectionKind.NetherlandsDutchRD;
            if (value == LandXmlAttributeValues.NetherlandsGauss)
                return CustomizedProjectionKind.NetherlandsGauss;
            if (value == OpenModeler.UTMNorth)
                return CustomizedProjectionKind.UTMNorth;
            if (value == OpenModeler.UTMSouth)
                return CustomizedProjectionKind.UTMSouth;
            if (value == LandXmlAttributeValues.UtrechtConformal)
                return CustomizedProjectionKind.UtrechtConformal;
            if (value == Proj4.ProjectionNameSouthOrientedGaussConform)
                return CustomizedProjectionKind.South_Oriented_Gauss;
            if (value == LandXmlAttributeValues.Rt38_075Gon)
                return CustomizedProjectionKind.TransverseMercatorRT38_07_5Gon;
            if (value == LandXmlAttributeValues.RT90_15)
                return CustomizedProjectionKind.TransverseMercatorRT90_0;
            if (value == Proj4.ProjectionNameRt90_25_Gon_W)
                return CustomizedProjectionKind.TransverseMercatorRT90_25_5gon_W;
            if (value == LandXmlAttributeValues.RT90_952_Gon)
                return CustomizedProjectionKind.TransverseMercatorRT90_95_2_Gon;
            if (value == LandXmlAttributeValues.SwedenTMN00gon)
                return CustomizedProjectionKind.SwedenTM_N00gon;
            if (value == Proj4.ProjectionNameGreatBritainAndIreland)
                return CustomizedProjectionKind.GreatBritainIreland;
            if (value == LandXmlAttributeValues.ChineseNationalGrid)
                return CustomizedProjectionKind.ChineseNationalGrid;

            return CustomizedProjectionKind.None;
        }
        internal static EDMKind ParseEDMKind(string value)
        {
            switch (value)
            {
                case "mechanical":
                    return EDMKind.Mechanical;

                case "electronic":
                    return EDMKind.Electronic;

                case "visible":
                    return EDMKind.Visible;

                case "infrared":
                    return EDMKind.Infrared;

                default:
                    return EDMKind.None;
            }
        }
        internal static EDMMode ParseEDMMode(string value)
        {
            if (value == LandXmlAttributeValues.ContinousRapid)
                return EDMMode.ContinousRapid;
            if (value == LandXmlAttributeValues.ContinuousFast)
                return EDMMode.ContinuousFast;
            if (value == LandXmlAttributeValues.NormalMeasurement)
                return EDMMode.NormalMeasurement;
            if (value == LandXmlAttributeValues.RedTape)
                return EDMMode.Reflectorless_RedTape;
            if (value == LandXmlAttributeValues.PrismReflectorlessTracking)
                return EDMMode.PrismReflectorless_Tracking;
            if (value == LandXmlAttributeValues.PrismReflectorlessStandard)
                return EDMMode.PrismReflectorless_Standard;

            return EDMMode.None;
        }
        internal static GeodeticDatumKind ParseGeodeticDatum(string value)
        {
            if (value != "NAD27")
            {
                if (value != "NAD83")
                {
                    if (value == "WGS84")
                        return GeodeticDatumKind.WGS84;

                    return GeodeticDatumKind.None;
                }

                return GeodeticDatumKind.NAD83;
            }

            return GeodeticDatumKind.NAD27;
        }

        internal static HeightKind ParseHeightKind(string value)
        {
            if (value != KeyStrings.NativeWithOutFirstLetterUpper)
            {
                if (value != KeyStrings.Orthometric)
                    return HeightKind.None;
                return HeightKind.Orthometric;
            }
            return HeightKind.Native;
        }
        internal static Hemisphere ParseHemisphere(string value)
        {
            if (value == "N")
            {
                return Hemisphere.North;
            }
            if (value != "S")
            {
                return Hemisphere.None;
            }
            return Hemisphere.South;
        }
        internal static ShadingPattern ParseShadingStyle(string value)
        {
            if (value == KeyStrings.Shading_Solid)
                return ShadingPattern.Solid;
            if (value == KeyStrings.Shading_HorizontalLines)
                return ShadingPattern.Horizontal;
            if (value == KeyStrings.Shading_VerticalLines)
                return ShadingPattern.Vertical;
            if (value == KeyStrings.Shading_ForwardDiagonal)
                return ShadingPattern.ForwardDiagonal;
            if (value == KeyStrings.Shading_BackwardDiagonal)
                return ShadingPattern.BackwardDiagonal;
            if (value == KeyStrings.Shading_Cross)
                return ShadingPattern.Cross;
            if (value == KeyStrings.Shading_DiagonalCross)
                return ShadingPattern.Diacross;

            return ShadingPattern.None;
        }

        /// <summary>
        /// These pattern numbers pair with ToStrokeStyle, which maps the same numbers back, so both
        /// must change together; unknown names give 0, which is written back as solid.
        /// </summary>
        internal static int ParseStrokeStyle(string value)
        {
            if (value == KeyStrings.StrokeStyle_Dash)
                return 61680;
            if (value == KeyStrings.StrokeStyle_Large)
                return 43690;
            if (value == KeyStrings.StrokeStyle_DotDash)
                return 62194;
            if (value == KeyStrings.StrokeStyle_DotDotDash)
                return 64250;

            return 0;
        }

        internal static TPSSetupMethod ParseTPSSetupMethod(string value)
        {
            if (value == KeyStrings.Unknown)
                return TPSSetupMethod.Unknown;
            if (value == KeyStrings.LocalResection)
                return TPSSetupMethod.LocalResection;
            if (value == KeyStrings.RemoteResection)
                return TPSSetupMethod.RemoteResection;
            if (value == KeyStrings.RadialResection)
                return TPSSetupMethod.RadialResection;
            if (value == KeyStrings.TransferWithoutFirstLetterUpper)
                return TPSSetupMethod.Transfer;
            if (value == KeyStrings.FreeStation)
                return TPSSetupMethod.FreeStation;
            if (value == KeyStrings.Auto)
                return TPSSetupMethod.Auto;

            return TPSSetupMethod.None;
        }


        internal static TransformationModelKind ParseTransformationModelKind(string value)
        {
            if (value == LandXmlAttributeValues.Simplified)
            {
                return TransformationModelKind.Abridged;
            }
            if (value == LandXmlAttributeValues.Full)
            {
                return TransformationModelKind.Full;
            }
            return TransformationModelKind.None;
        }

        internal static TPSTraverseBalanceMethod ParseTraverseBalanceMethod(string value)
        {
            if (value == LandXmlAttributeValues.None)
                return TPSTraverseBalanceMethod.None;
            if (value == KeyStrings.Bowditch)
            {
                return TPSTraverseBalanceMethod.Bowditch;
            }
            // Any value other than the none marker and Bowditch is read as Stephens, including
            // unknown text.
            return TPSTraverseBalanceMethod.Stephens;
        }

        internal static TPSTraverseAdjustmentMethod ParseTraverseMethod(string value)
        {
            if (value == KeyStrings.Progressive)
            {
                return TPSTraverseAdjustmentMethod.Progressive;
            }
            if (value == KeyStrings.Replicate)
            {
                return TPSTraverseAdjustmentMethod.Replicate;
            }
            if (value == KeyStrings.LeastSquares)
                return TPSTraverseAdjustmentMethod.LeastSquares;
            if (value == KeyStrings.ClosedLoop)
                return TPSTraverseAdjustmentMethod.ClosedLoop;

            return TPSTraverseAdjustmentMethod.None;
        }
        internal static void ProcessGNSSSatelliteInfo(IGNSSBaseline gnssBaseline, Dictionary<string, string> featureCodes)
        {
            if (gnssBaseline == null || featureCodes == null)
                return;

            // Lazy holders create a satellite record only when its system has a key, so the
            // baseline keeps its existing info for systems not mentioned.
            var lazyGpsSatelliteInfo = new Lazy<GNSSSvInfo>(()=>new GNSSSvInfo());
            var lazyGlonassSatelliteInfo = new Lazy<GNSSSvInfo>(()=>new GNSSSvInfo());
            var lazyGalileoSatelliteInfo = new Lazy<GNSSSvInfo>(()=>new GNSSSvInfo());
            foreach (var item in featureCodes)
            {
                switch (item.Key)
                {

                    case LandXmlKeyValueRegistry.GPSSVs:
                        // Counts are parsed with the invariant culture and throw on non-numeric
                        // text.
                        lazyGpsSatelliteInfo.Value.SvAvailableCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.GPSSVsUsed:
                        lazyGpsSatelliteInfo.Value.SvUsedCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;
                    case LandXmlKeyValueRegistry.GLONASSSVs:
                        lazyGlonassSatelliteInfo.Value.SvAvailableCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.GLONASSSVsUsed:
                        lazyGlonassSatelliteInfo.Value.SvUsedCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.GalileoSVs:
                        lazyGalileoSatelliteInfo.Value.SvAvailableCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;

                    case LandXmlKeyValueRegistry.GalileoSVsUsed:
                        lazyGalileoSatelliteInfo.Value.SvUsedCount = int.Parse(item.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            if (lazyGpsSatelliteInfo.IsValueCreated)
                gnssBaseline.GpsSvInfo = lazyGpsSatelliteInfo.Value;

            if (lazyGlonassSatelliteInfo.IsValueCreated)
                gnssBaseline.GlonassSvInfo = lazyGlonassSatelliteInfo.Value;

            if (lazyGalileoSatelliteInfo.IsValueCreated)
                gnssBaseline.GalileoSvInfo = lazyGalileoSatelliteInfo.Value;

            // The systems used and used to fix are recalculated after all counts are set, so they
            // see the final values.
            gnssBaseline.DetermineSystemUsed();
            gnssBaseline.DetermineSystemUsedToFix();
        }

        internal static void ProcessTPSSetupCodes(ITPSInstrumentSetup tpsInstrumentSetup, Dictionary<string, string> featureCodes)
        {
            if (tpsInstrumentSetup == null || featureCodes == null)
                return;

            foreach (var item in featureCodes)
            {
                if (item.Key == LandXmlKeyValueRegistry.Type)
                {
                    // The type key is applied only when a setup application already exists; none
                    // is created here. With repeated keys, the last one wins.
                    if (tpsInstrumentSetup.SetupApplication != null)
                    {
                        var tpsSetupMethod = ParseTPSSetupMethod(item.Value);
                        tpsInstrumentSetup.SetupApplication.SetupMethod = tpsSetupMethod;
                    }
                }
            }
        }
        internal static double ToGPSSeconds(GPSTime gpsTime)
        {
            // A GPS week has 7 * 24 * 3600 = 604800 seconds, so week 2 with time of week 10 gives
            // 1209610 seconds.
            return gpsTime.GPSWeek * 7 * 24 * 3600 + gpsTime.TimeOfWeek;
        }

        internal static string ToIdentificatorCode(CustomizedProjectionKind value)
        {
            switch (value)
            {
                case CustomizedProjectionKind.CzechAtlasCoordinateSystem:
                    return LandXmlAttributeValues.CzechAtlasCoordinateSystem;
                case CustomizedProjectionKind.Equidistant:
                    return LandXmlAttributeValues.Equidistant;
                case CustomizedProjectionKind.Iraq:
                    return LandXmlAttributeValues.Iraq;
                case CustomizedProjectionKind.GaussKruger:
                    return LandXmlAttributeValues.GaussKruger;
                case CustomizedProjectionKind.LambertBonne:
                    return LandXmlAttributeValues.LambertBonne;
                case CustomizedProjectionKind.LambertEqualArea:
                    return LandXmlAttributeValues.LambertEqualArea;
                case CustomizedProjectionKind.NetherlandsDutchRD:
                    return LandXmlAttributeValues.NetherlandsDutchRD;
                case CustomizedProjectionKind.NetherlandsGauss:
                    return LandXmlAttributeValues.NetherlandsGauss;
                case CustomizedProjectionKind.UTMNorth:
                    return OpenModeler.UTMNorth;
                case CustomizedProjectionKind.UTMSouth:
                    return OpenModeler.UTMSouth;
                case CustomizedProjectionKind.UtrechtConformal:
                    return LandXmlAttributeValues.UtrechtConformal;
                case CustomizedProjectionKind.South_Oriented_Gauss:
                    return Proj4.ProjectionNameSouthOrientedGaussConform;
                case CustomizedProjectionKind.TransverseMercatorRT38_07_5Gon:
                    return LandXmlAttributeValues.Rt38_075Gon;
                case CustomizedProjectionKind.TransverseMercatorRT90_0:
                    return LandXmlAttributeValues.RT90_15;
                case CustomizedProjectionKind.TransverseMercatorRT90_25_5gon_W:
                    return Proj4.ProjectionNameRt90_25_Gon_W;
                case CustomizedProjectionKind.TransverseMercatorRT90_95_2_Gon:
                    return LandXmlAttributeValues.RT90_952_Gon;
                case CustomizedProjectionKind.SwedenTM_N00gon:
                    return LandXmlAttributeValues.SwedenTMN00gon;
                case CustomizedProjectionKind.GreatBritainIreland:
                    return Proj4.ProjectionNameGreatBritainAndIreland;
                case CustomizedProjectionKind.ChineseNationalGrid:
                    return LandXmlAttributeValues.ChineseNationalGrid;
                default:
                    return string.Empty;
            }
        }

        internal static Polyline ToPolyline(LineSegmentStrip lineSegmentStrip)
        {
            if (lineSegmentStrip == null)
                return null;
            if (lineSegmentStrip.Points.Count < 2)
            {
                return null;
            }
            Polyline polyline = new Polyline(lineSegmentStrip.Dimension);
            int i;
            // For a forced-close strip a closing segment from the end back to the start is added
            // only when the two points differ.
            if (lineSegmentStrip.ForceClose)
            {
                i = 0;
                while (i < lineSegmentStrip.Points.Count - 1)
                {
                    polyline.Add(new LineSegment((Point3)lineSegmentStrip[i], (Point3)lineSegmentStrip[i + 1], lineSegmentStrip.Dimension));
                    i++;
                }
                Point3 point = (Point3)lineSegmentStrip.GetStartPoint();
                Point3 point2 = (Point3)lineSegmentStrip.GetEndPoint();
                if (point != point2)
                    polyline.Add(new LineSegment(point2, point, lineSegmentStrip.Dimension));
            }
            else
            {
                for (i = 0; i < lineSegmentStrip.Points.Count - 1; i++)
                    polyline.Add(new LineSegment((Point3)lineSegmentStrip[i], (Point3)lineSegmentStrip[i + 1], lineSegmentStrip.Dimension));
            }
            return polyline;
        }
        internal static Polyline ToPolyline(Spline spline)
        {
            if (spline == null)
                return null;
            List<IPoint3> list = spline.FitPoints.ToList();
            // Fit points are joined by straight segments, so a spline with under two fit points
            // has no polyline.
            if (list.Count < 2)
                return null;
            Polyline polyline = new Polyline(spline.Dimension);
            for (int i = 0; i < list.Count - 1; i++)
            {
                polyline.Add(new LineSegment(list[i], list[i + 1], spline.Dimension));
            }
            return polyline;
        }
        /// <summary>
        /// Converts a PointRole of a Setup to PositionKind used in 
        /// LandXml semantics to determine the position method type and
        /// position quality of a point.
        /// </summary>
        /// <returns>PositionKind enum corresponding to PointRole.</returns>
        internal static PositionKind ToPositionKind(GNSSInstrumentSetup gnssInstrumentSetup)
        {
            if (gnssInstrumentSetup?.TechnicalPoint == null)
                return PositionKind.Unknown;
            return ToPositionKind(gnssInstrumentSetup.TechnicalPoint.PointRole);
        }
        internal static PositionKind ToPositionKind(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.Calculated:
                    return PositionKind.Calculated;

                case PointRole.RoverPoint:
                case PointRole.PDMVehicle:
                    return PositionKind.RTKRover;

                case PointRole.BasePoint:
                case PointRole.FixedPoint:
                    return PositionKind.RTKBase;

                case PointRole.CorrectionService:
                case PointRole.CorrectionServiceCMR:
                    return PositionKind.SBAS;
            }

            return PositionKind.Unknown;
        }
        internal static string ToShadingStyle(ShadingPattern value)
        {
            switch (value)
            {
                case ShadingPattern.None:
                    return KeyStrings.Shading_None;

                case ShadingPattern.Solid:
                    return KeyStrings.Shading_Solid;

                case ShadingPattern.Horizontal:
                    return KeyStrings.Shading_HorizontalLines;

                case ShadingPattern.Vertical:
                    return KeyStrings.Shading_VerticalLines;

                case ShadingPattern.ForwardDiagonal:
                    return KeyStrings.Shading_ForwardDiagonal;

                case ShadingPattern.BackwardDiagonal:
                    return KeyStrings.Shading_BackwardDiagonal;

                case ShadingPattern.Cross:
                    return KeyStrings.Shading_Cross;

                case ShadingPattern.Diacross:
                    return KeyStrings.Shading_DiagonalCross;
            }
            return KeyStrings.Shading_None;
        }

        internal static string ToString(GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case GeodeticDatumKind.WGS84:
                    return "WGS84";

                case GeodeticDatumKind.NAD27:
                    return "NAD27";

                case GeodeticDatumKind.NAD83:
                    return "NAD83";

                default:
                    return string.Empty;
            }
        }

        internal static string ToString(CoordinateSystemKind coordinateSystemKind)
        {
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.CustomModel:
                    return "Casrs";

                case CoordinateSystemKind.LocalGrid:
                    return "Local";

                case CoordinateSystemKind.GeoGrid:
                    return "Cscs";

                case CoordinateSystemKind.Geographic:
                    return "Geodetic";

                default:
                    return string.Empty;
            }
        }

        internal static string ToString(CscsModelKind cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKind.Approximated:
                    return LandXmlKeyValueRegistry.TypeApproximated;

                case CscsModelKind.LocalAdjusted:
                    return LandXmlKeyValueRegistry.TypeCompleted;

                case CscsModelKind.LocalConform:
                    return "exact";

                default:
                    return string.Empty;
            }
        }

        internal static string ToString(AngleKind value)
        {
            switch (value)
            {
                case AngleKind.DecimalDegrees:
                    return "DD";

                case AngleKind.DMS:
                    return "DMS";

                case AngleKind.Gon:
                    return "GON";

                default:
                    return string.Empty;
            }
        }

        internal static string ToString(Hemisphere value)
        {
            switch (value)
            {
                case Hemisphere.North:
                    return "N";

                case Hemisphere.South:
                    return "S";

                default:
                    return string.Empty;
            }
        }
        internal static string ToString(CustomizedProjectionKind value)
        {
            switch (value)
            {
                case CustomizedProjectionKind.CzechAtlasCoordinateSystem:
                    return LandXmlAttributeValues.CzechAtlasCoordinateSystem;
                case CustomizedProjectionKind.Equidistant:
                    return LandXmlAttributeValues.Equidistant;
                case CustomizedProjectionKind.Iraq:
                    return LandXmlAttributeValues.Iraq;
                case CustomizedProjectionKind.GaussKruger:
                    return LandXmlAttributeValues.GaussKruger;
                case CustomizedProjectionKind.LambertBonne:
                    return LandXmlAttributeValues.LambertBonne;
                case CustomizedProjectionKind.LambertEqualArea:
                    return LandXmlAttributeValues.LambertEqualArea;
                case CustomizedProjectionKind.NetherlandsDutchRD:
                    return LandXmlAttributeValues.NetherlandsDutchRD;
                case CustomizedProjectionKind.NetherlandsGauss:
                    return LandXmlAttributeValues.NetherlandsGauss;
                case CustomizedProjectionKind.UTMNorth:
                    return OpenModeler.UTMNorth;
                case CustomizedProjectionKind.UTMSouth:
                    return OpenModeler.UTMSouth;
                case CustomizedProjectionKind.UtrechtConformal:
                    return LandXmlAttributeValues.UtrechtConformal;
                case CustomizedProjectionKind.South_Oriented_Gauss:
                    return Proj4.ProjectionNameSouthOrientedGaussConform;
                case CustomizedProjectionKind.TransverseMercatorRT38_07_5Gon:
                    return LandXmlAttributeValues.Rt38_075Gon;
                case CustomizedProjectionKind.TransverseMercatorRT90_0:
                    return LandXmlAttributeValues.RT90_15;
                case CustomizedProjectionKind.TransverseMercatorRT90_25_5gon_W:
                    return Proj4.ProjectionNameRt90_25_Gon_W;
                case CustomizedProjectionKind.TransverseMercatorRT90_95_2_Gon:
                    return LandXmlAttributeValues.RT90_952_Gon;
                case CustomizedProjectionKind.SwedenTM_N00gon:
                    return LandXmlAttributeValues.SwedenTMN00gon;
                case CustomizedProjectionKind.GreatBritainIreland:
                    return Proj4.ProjectionNameGreatBritainAndIreland;
                case CustomizedProjectionKind.ChineseNationalGrid:
                    return LandXmlAttributeValues.ChineseNationalGrid;
                default:
                    return string.Empty;
            }
        }

        internal static string ToString(HeightKind value)
        {
            switch (value)
            {
                case HeightKind.Native:
                    return KeyStrings.NativeWithOutFirstLetterUpper;
                case HeightKind.Orthometric:
                    return KeyStrings.Orthometric;
                default:
                    return KeyStrings.None;
            }
        }

        internal static string ToString(TransformationModelKind value)
        {
            switch (value)
            {
                case TransformationModelKind.Abridged:
                    return LandXmlAttributeValues.Simplified;
                case TransformationModelKind.Full:
                    return LandXmlAttributeValues.Full;
            }
            return string.Empty;
        }
        internal static string ToString(EDMMode value)
        {
            switch (value)
            {
            case EDMMode.ContinousRapid:
                    return LandXmlAttributeValues.ContinousRapid;
            case EDMMode.ContinuousFast:
                    return LandXmlAttributeValues.ContinuousFast;
            case EDMMode.NormalMeasurement:
                    return LandXmlAttributeValues.NormalMeasurement;
            case EDMMode.Reflectorless_RedTape:
                    return LandXmlAttributeValues.RedTape;
            case EDMMode.PrismReflectorless_Tracking:
                    return LandXmlAttributeValues.PrismReflectorlessTracking;
                case EDMMode.PrismReflectorless_Standard:
                    return LandXmlAttributeValues.PrismReflectorlessStandard;
                default:
                    return KeyStrings.None;
            }
        }

        internal static string ToString(EDMKind value)
        {
            switch (value)
            {
                case EDMKind.None:
                    return KeyStrings.None;
                case EDMKind.Mechanical:
                    return LandXmlAttributeValues.EDMKindMechanical;
                case EDMKind.Electronic:
                    return LandXmlAttributeValues.EDMKindElectronic;
                case EDMKind.Visible:
                    return LandXmlAttributeValues.EDMKindVisible;
                case EDMKind.Infrared:
                    return LandXmlAttributeValues.EDMKindInfrared;
                default:
                    // Kinds not listed here are written as laser, while ParseEDMKind reads laser
                    // back as None.
                    return LandXmlAttributeValues.EDMKindLaser;
            }
        }
        internal static string ToString(TPSSetupMethod value)
        {
            switch (value)
            {
                case TPSSetupMethod.None:
                    return KeyStrings.None;
                case TPSSetupMethod.Unknown:
                    return KeyStrings.Unknown;
                case TPSSetupMethod.LocalResection:
                    return KeyStrings.LocalResection;
                case TPSSetupMethod.RemoteResection:
                    return KeyStrings.RemoteResection;
                case TPSSetupMethod.RadialResection:
                    return KeyStrings.RadialResection;
                case TPSSetupMethod.Transfer:
                    return KeyStrings.TransferWithoutFirstLetterUpper;
                case TPSSetupMethod.FreeStation:
                    return KeyStrings.FreeStation;
                case TPSSetupMethod.Auto:
                    return KeyStrings.Auto;
            }
            return KeyStrings.None;
        }
        internal static string ToString(TPSTraverseBalanceMethod value)
        {
            switch (value)
            {
                case TPSTraverseBalanceMethod.None:
                    return LandXmlAttributeValues.None;
                case TPSTraverseBalanceMethod.Bowditch:
                    return KeyStrings.Bowditch;
                case TPSTraverseBalanceMethod.Stephens:
                    return KeyStrings.Stephens;
            }
            // Unlisted values are written as unknown, which ParseTraverseBalanceMethod reads back
            // as Stephens.
            return LandXmlAttributeValues.Unknown;
        }
        internal static string ToString(TPSTraverseAdjustmentMethod value)
        {
            switch (value)
            {
                case TPSTraverseAdjustmentMethod.None:
                    return KeyStrings.None;
                case TPSTraverseAdjustmentMethod.Progressive:
                    return KeyStrings.Progressive;
                case TPSTraverseAdjustmentMethod.Replicate:
                    return KeyStrings.Replicate;
                case TPSTraverseAdjustmentMethod.LeastSquares:
                    return KeyStrings.LeastSquares;
                case TPSTraverseAdjustmentMethod.ClosedLoop:
                    return KeyStrings.ClosedLoop;
            }
            return LandXmlAttributeValues.Unknown;
        }

        /// <summary>
        /// Formats the coordinates of the given position.
        /// </summary>
        /// <param name="position">Position to format.</param>
        /// <param name="unit">Linear unit to be used.</param>
        internal static string ToString(IPosition position, LinearUnit unit)
        {
            if (position == null)
                throw new ArgumentNullException(nameof(position));

            var crs = position.CRS;
            if (crs == null)
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Position {0} has no coordinate reference system.", position),
                    nameof(position));

            switch (crs.CoordinateSystem)
            {
                case CoordinateSystemKind.LocalGrid:
                case CoordinateSystemKind.CustomModel:
                    var result = new StringBuilder();
                    // Local and custom positions are written as "x,y" and then ",z" only when the
                    // height is orthometric; a height without XY is preceded by "0,0" so the
                    // height stays third.
                    if (position.HasXY())
                        result.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", position.X.ToDistanceInUnit(unit), position.Y.ToDistanceInUnit(unit));

                    if (position.HasZ() && position.IsHeightOrthometric())
                    {
                        if (!position.HasXY())
                            result.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", 0.0, 0.0);
                        if (result.Length > 0)
                            result.Append(",");

                        result.Append(position.Z.ToDistanceInUnit(unit).ToString(CultureInfo.InvariantCulture));
                    }

                    return result.ToString();

                case CoordinateSystemKind.GeoGrid:
                    // Grid positions keep only an orthometric height behind a prefix; planimetric
                    // coordinates are never written for this system.
                    if (position.HasZ() && position.IsHeightOrthometric())
                        return LandXmlAttributeValues.HeightOnlyPrefix + position.Z.ToDistanceInUnit(unit).ToString(CultureInfo.InvariantCulture);
                    return string.Empty;

                default:
                    return string.Empty;
            }
        }
        internal static string ToString(DataContext dataContext, Geometry.Contracts.IPoint3 point, LinearUnit unit)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            ITechnicalPoint effectiveTechnicalPoint = point as ITechnicalPoint;
            IPosition effectivePosition = effectiveTechnicalPoint?.Position;
            ICoordinateReferenceSystem effectiveCoordinateReferenceSystem =
                effectivePosition != null ? effectivePosition.CRS : null;

            // Local and geographic points are converted to local grid first; when that fails, the
            // raw point ordinates are written below.
            if (effectiveCoordinateReferenceSystem != null)
            {
                switch (effectiveCoordinateReferenceSystem.CoordinateSystem)
                {
                    case CoordinateSystemKind.LocalGrid:
                    case CoordinateSystemKind.Geographic:
                        IPosition localGridPosition = new ExtendedPosition(effectiveTechnicalPoint,
                            dataContext?.OrdinateProvider,
                            dataContext?.TransformationSetProvider).LocalGridPosition;
                        if (localGridPosition != null)
                            return ToString(localGridPosition, unit);
                        break;

                    case CoordinateSystemKind.CustomModel:
                    case CoordinateSystemKind.GeoGrid:
                        return ToString(effectivePosition, unit);
                }
            }

            var result = new StringBuilder();
            var effectiveX = point.GetX();
            var effectiveY = point.GetY();
            var effectiveZ = point.GetZ();
            // NaN ordinates are left out: "x,y" is written only when both are defined, and a lone
            // Z is written without a leading comma.
            if (!double.IsNaN(effectiveX) && !double.IsNaN(effectiveY))
                result.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", effectiveX.ToDistanceInUnit(unit), effectiveY.ToDistanceInUnit(unit));

            if (!double.IsNaN(effectiveZ))
            {
                if (result.Length > 0)
                    result.Append(",");

                result.Append(effectiveZ.ToDistanceInUnit(unit).ToString(CultureInfo.InvariantCulture));
            }

            return result.ToString();
        }
        internal static string ToString(DataContext dataContext, IPoint2 point, LinearUnit unit)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            ITechnicalPoint effectiveTechnicalPoint = point as ITechnicalPoint;
            IPosition effectivePosition = effectiveTechnicalPoint?.Position;
            ICoordinateReferenceSystem effectiveCoordinateReferenceSystem =
                effectivePosition != null ? effectivePosition.CRS : null;

            if (effectiveCoordinateReferenceSystem != null)
            {
                switch (effectiveCoordinateReferenceSystem.CoordinateSystem)
                {
                    case CoordinateSystemKind.LocalGrid:
                    case CoordinateSystemKind.Geographic:
                        IPosition localGridPosition = new ExtendedPosition(effectiveTechnicalPoint,
                            dataContext?.OrdinateProvider,
                            dataContext?.TransformationSetProvider).LocalGridPosition;
                        if (localGridPosition != null && localGridPosition.HasXY())
                            return string.Format(CultureInfo.InvariantCulture, "{0},{1}",
                                localGridPosition.GetX().ToDistanceInUnit(unit), localGridPosition.GetY().ToDistanceInUnit(unit));
                        break;

                    case CoordinateSystemKind.CustomModel:
                    case CoordinateSystemKind.GeoGrid:
                        // effectivePosition is not null here because its CRS was read above.
                        if (effectivePosition.HasXY())
                            return string.Format(CultureInfo.InvariantCulture, "{0},{1}",
                                effectivePosition.GetX().ToDistanceInUnit(unit), effectivePosition.GetY().ToDistanceInUnit(unit));
                        break;
                }
            }

            var effectiveX = point.GetX();
            var effectiveY = point.GetY();
            if (double.IsNaN(effectiveX) || double.IsNaN(effectiveY))
                return string.Empty;

            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", effectiveX.ToDistanceInUnit(unit), effectiveY.ToDistanceInUnit(unit));
        }
        internal static string ToString(Color color)
        {
            // Colour is written blue first, as "B;G;R".
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", color.B, color.G, color.R);
        }

        /// <summary>
        /// Formats the one-based index values of the given triangle.
        /// </summary>
        /// <param name="indexedTriangle">Triangle to format.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        internal static string ToString(IndexedTriangle indexedTriangle)
        {
            if (indexedTriangle == null)
                throw new ArgumentNullException(nameof(indexedTriangle));

            // Indices are stored from zero and written from one, so A = 0 is written as 1.
            return String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", indexedTriangle.A + 1,
                indexedTriangle.B + 1, indexedTriangle.C + 1);
        }
        /// <summary>
        /// Formats the one-based index values of the given quad.
        /// </summary>
        /// <param name="indexedQuad">Quad to format.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        internal static string ToString(IndexedQuad indexedQuad)
        {
            if (indexedQuad == null)
                throw new ArgumentNullException(nameof(indexedQuad));

            // D of -1 marks a quad that holds only three corners, written as a triangle.
            return indexedQuad.D == -1 ? 
                string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", indexedQuad.A + 1, indexedQuad.B + 1, indexedQuad.C + 1) : 
                string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", indexedQuad.A + 1, indexedQuad.B + 1, indexedQuad.C + 1, indexedQuad.D + 1);
        }

        internal static string ToString(DataContext dataContext, List<IPoint2> points, LinearUnit linearUnit)
        {
            var builder = new StringBuilder();
            // Points are joined with ";" and no trailing separator; an empty list throws on the
            // last index.
            for (int i = 0; i < points.Count - 1; i++)
            {
                builder.Append(ToString(dataContext, points[i], linearUnit) + ";");
            }

            builder.Append(ToString(dataContext, points[points.Count - 1], linearUnit));
            return builder.ToString();
        }

        internal static string ToString(DataContext dataContext, List<IPoint3> points, LinearUnit linearUnit)
        {
            var builder = new StringBuilder();
            for (int i = 0; i < points.Count - 1; i++)
            {
                builder.Append(ToString(dataContext, points[i], linearUnit) + ";");
            }

            builder.Append(ToString(dataContext, points[points.Count - 1], linearUnit));
            return builder.ToString();
        }

        /// <summary>
        /// Converts the stroke pattern into a string representation.
        /// </summary>
        /// <param name="strokePattern">An integer value representing the stroke pattern.</param>
        /// <returns>String that represents the stroke pattern.</returns>
        internal static string ToStrokeStyle(int strokePattern)
        {
            if (strokePattern != 0)
            {
                if (strokePattern != 43690)
                {
                    if (strokePattern == 61680)
                    {
                        return KeyStrings.StrokeStyle_Dash;
                    }
                    if (strokePattern == 62194)
                    {
                        return KeyStrings.StrokeStyle_DotDash;
                    }
                    if (strokePattern == 64250)
                    {
                        return KeyStrings.StrokeStyle_DotDotDash;
                    }
                    return KeyStrings.StrokeStyle_Solid;
                }
                return KeyStrings.StrokeStyle_Large;
            }
            return KeyStrings.StrokeStyle_Solid;
        }
        internal static bool TryParseColor(string value, out Color color)
        {
            // The out colour is transparent whenever parsing fails.
            color = Color.Transparent;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // A "0x" prefix is removed; otherwise leading zeros and 'x' characters are trimmed
            // before hex parsing.
            if (value.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase))
                value = value.Substring(2);
            else
                value = value.TrimStart('0', 'x');
            uint rgb;
            if (uint.TryParse(value.Length == 0 ? "0" : value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                color = Color.FromRgb(rgb);
                return true;
            }
            return false;
        }
        #endregion Public Methods

    }
}
