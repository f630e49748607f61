/*
 * Converts a LandXML coordinate-system projection element into a Projection object, reusing
 * earlier results through the shared Projections cache keyed by projection name. GetProjection
 * looks the name up and, on a miss, calls CreateProjection. CreateProjection copies the name and
 * passes the element's projection item to ToProjectionParam. ToProjectionParam picks a builder
 * from the item's runtime type. Each builder creates a new parameter object and fills it with
 * converted values: Phi and Lambda values through ConvertToLatitude and ConvertToLongitude in
 * LatLongAngularUnit, other angles in AngularUnit, and false easting and northing in LinearUnit.
 * Scale factors are copied as read.
 */
namespace LandXmlImport {
    using Alrinor.Sprout.Data.LandXml.HeXml.V11;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

    internal sealed partial class CoordinateSystemAccessors : ImportBase.AccessorBase {
        /// <summary>
        /// If IsNullOrEmptyString reports the name, null is returned and nothing is built or
        /// cached. Otherwise the name is the cache key. Suppose two projection elements share one
        /// name: the second call finds the first's instance and returns it. Its own parameters are
        /// never read, so both coordinate systems share one Projection object.
        /// </summary>
        private Projection GetProjection(HexagonLandXMLCoordinateSystemProjection projection) {
            var result = default(Projection);
            if(IsNullOrEmptyString(GetProjectionName(projection))) {
                return null;
            }
            if(!Projections.TryGetValue((string)GetProjectionName(projection), out result)) {
                result = CreateProjection(projection);
                // This runs only after CreateProjection has returned, so a conversion that throws
                // leaves the cache unchanged.
                Projections.AddChecked((string)GetProjectionName(projection), result);
            }
            return result;
        }

        /// <summary>
        /// ToProjectionParam returns null for an item it does not recognise. The Projection is
        /// still returned with that null parameter, and GetProjection caches it under the name.
        /// </summary>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection projection) {
            var result = default(Projection);
            result = new Projection();
            SetProjectionName(result, GetProjectionName(projection));
            SetProjectionParam(result, ToProjectionParam(GetProjectionItem(projection)));
            return result;
        }

        /// <summary>
        /// The type tests run in a fixed order and the first match wins. A null item fails every
        /// `as` test and falls through to null. The customized and UTM cases delegate to Resolve
        /// methods whose results are cast to IProjectionParam. A non-null result of another type
        /// would throw InvalidCastException there.
        /// </summary>
        private IProjectionParam ToProjectionParam(object item) {
            var cassiniSoldner = item as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if(cassiniSoldner != null) {
                return BuildCassiniSoldnerProjection(cassiniSoldner);
            }
            var customized = item as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if(customized != null) {
                return (IProjectionParam)ResolveProjectionParam(customized);
            }
            var doubleStereographic = item as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if(doubleStereographic != null) {
                return BuildDoubleStereographicProjection(doubleStereographic);
            }
            var lambertConformalConic = item as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if(lambertConformalConic != null) {
                return ToLambertConformalConic(lambertConformalConic);
            }
            var lambertWithoutScale = item as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if(lambertWithoutScale != null) {
                return ToLambertWithoutScale(lambertWithoutScale);
            }
            var mercator = item as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if(mercator != null) {
                return ToMercator(mercator);
            }
            var obliqueMercator = item as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if(obliqueMercator != null) {
                return ToObliqueMercator(obliqueMercator);
            }
            var polarStereographic = item as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if(polarStereographic != null) {
                return ToPolarStereographic(polarStereographic);
            }
            var rectifiedSkewedOrthometric = item as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if(rectifiedSkewedOrthometric != null) {
                return ToRectifiedSkewedOrthometric(rectifiedSkewedOrthometric);
            }
            var transverseMercator = item as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if(transverseMercator != null) {
                return ToTransverseMercator(transverseMercator);
            }
            var utm = item as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if(utm != null) {
                return (IProjectionParam)ResolveProjectionItem(utm);
            }
            return null;
        }

        /// <summary>
        /// Each To* builder returns null for a null argument before creating anything. Here Phi0
        /// and Lambda0 use LatLongAngularUnit, while ZoneWidth is a plain angle converted with
        /// AngularUnit. The scale factor is stored exactly as read.
        /// </summary>
        private IProjectionParam ToTransverseMercator(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection projection) {
            var result = default(TransverseMercator);
            if(projection == null) {
                return null;
            }
            result = new TransverseMercator();
            SetTransverseMercatorScale(result, GetTransverseMercatorScale(projection));
            SetTransverseMercatorPhi0(result, ConvertToLatitude(GetTransverseMercatorPhi0(projection), LatLongAngularUnit));
            SetTransverseMercatorLambda0(result, ConvertToLongitude(GetTransverseMercatorLambda0(projection), LatLongAngularUnit));
            SetTransverseMercatorFalseE(result, ConvertToDistance(GetTransverseMercatorFalseE(projection), LinearUnit));
            SetTransverseMercatorFalseN(result, ConvertToDistance(GetTransverseMercatorFalseN(projection), LinearUnit));
            SetTransverseMercatorZoneWidth(result, ConvertToAngle(GetTransverseMercatorZoneWidth(projection), AngularUnit));
            return result;
        }

        /// <summary>
        /// AngleChoice is mapped through ConvertToAngleKind and stored beside Angle, which is
        /// converted with AngularUnit. The Rectify value and the scale are copied unchanged. Phi0
        /// and Lambda0 follow the latitude and longitude path.
        /// </summary>
        private IProjectionParam ToRectifiedSkewedOrthometric(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection projection) {
            var result = default(RectifiedSkewedOrthometric);
            if(projection == null) {
                return null;
            }
            result = new RectifiedSkewedOrthometric();
            SetRectifiedSkewedOrthometricLambda0(result, ConvertToLongitude(GetRectifiedSkewedOrthometricLambda0(projection), LatLongAngularUnit));
            SetRectifiedSkewedOrthometricRectify(result, GetRectifiedSkewedOrthometricRectify(projection));
            SetRectifiedSkewedOrthometricPhi0(result, ConvertToLatitude(GetRectifiedSkewedOrthometricPhi0(projection), LatLongAngularUnit));
            SetRectifiedSkewedOrthometricAngleKind(result, ConvertToAngleKind(GetRectifiedSkewedOrthometricAngleChoice(projection)));
            SetRectifiedSkewedOrthometricScale(result, GetRectifiedSkewedOrthometricScale(projection));
            SetRectifiedSkewedOrthometricAngle(result, ConvertToAngle(GetRectifiedSkewedOrthometricAngle(projection), AngularUnit));
            SetRectifiedSkewedOrthometricFalseN(result, ConvertToDistance(GetRectifiedSkewedOrthometricFalseN(projection), LinearUnit));
            SetRectifiedSkewedOrthometricFalseE(result, ConvertToDistance(GetRectifiedSkewedOrthometricFalseE(projection), LinearUnit));
            return result;
        }

        /// <summary>
        /// Holds one origin latitude and longitude, the false offsets, and an unconverted scale.
        /// There is no angle-kind or extra angle field, unlike the oblique builders.
        /// </summary>
        private IProjectionParam ToPolarStereographic(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection projection) {
            var result = default(PolarStereographic);
            if(projection == null) {
                return null;
            }
            result = new PolarStereographic();
            SetPolarStereographicPhi0(result, ConvertToLatitude(GetPolarStereographicPhi0(projection), LatLongAngularUnit));
            SetPolarStereographicLambda0(result, ConvertToLongitude(GetPolarStereographicLambda0(projection), LatLongAngularUnit));
            SetPolarStereographicFalseE(result, ConvertToDistance(GetPolarStereographicFalseE(projection), LinearUnit));
            SetPolarStereographicFalseN(result, ConvertToDistance(GetPolarStereographicFalseN(projection), LinearUnit));
            SetPolarStereographicScale(result, GetPolarStereographicScale(projection));
            return result;
        }

        /// <summary>
        /// Angle goes through ConvertToRawAngle, not ConvertToAngle as in the rectified skewed
        /// orthometric builder. Changing either call changes how the stored angle relates to the
        /// same source units. AngleChoice is mapped through ConvertToAngleKind as in that builder.
        /// </summary>
        private IProjectionParam ToObliqueMercator(HexagonLandXMLCoordinateSystemProjectionObliqueMercator projection) {
            var result = default(ObliqueMercator);
            if(projection == null) {
                return null;
            }
            result = new ObliqueMercator();
            SetObliqueMercatorAngleKind(result, ConvertToAngleKind(GetObliqueMercatorAngleChoice(projection)));
            SetObliqueMercatorAngle(result, ConvertToRawAngle(GetObliqueMercatorAngle(projection), AngularUnit));
            SetObliqueMercatorScale(result, GetObliqueMercatorScale(projection));
            SetObliqueMercatorLambda0(result, ConvertToLongitude(GetObliqueMercatorLambda0(projection), LatLongAngularUnit));
            SetObliqueMercatorPhi0(result, ConvertToLatitude(GetObliqueMercatorPhi0(projection), LatLongAngularUnit));
            SetObliqueMercatorFalseN(result, ConvertToDistance(GetObliqueMercatorFalseN(projection), LinearUnit));
            SetObliqueMercatorFalseE(result, ConvertToDistance(GetObliqueMercatorFalseE(projection), LinearUnit));
            return result;
        }

        /// <summary>
        /// Only Lambda0 and the false offsets are read for Mercator. No latitude or scale value
        /// from the source element reaches the result.
        /// </summary>
        private IProjectionParam ToMercator(HexagonLandXMLCoordinateSystemProjectionMercatorProjection projection) {
            var result = default(Mercator);
            if(projection == null) {
                return null;
            }
            result = new Mercator();
            SetMercatorLambda0(result, ConvertToLongitude(GetMercatorLambda0(projection), LatLongAngularUnit));
            SetMercatorFalseE(result, ConvertToDistance(GetMercatorFalseE(projection), LinearUnit));
            SetMercatorFalseN(result, ConvertToDistance(GetMercatorFalseN(projection), LinearUnit));
            return result;
        }

        /// <summary>
        /// Fills a Lambert2 with three latitudes (Phi0, Phi1, Phi2), one longitude and the false
        /// offsets. No scale is read. The offsets come through GetLambert2FalseN and
        /// GetLambert2FalseE, while the angles come through the LambertWithoutScale getters.
        /// </summary>
        private IProjectionParam ToLambertWithoutScale(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale projection) {
            var result = default(Lambert2);
            if(projection == null) {
                return null;
            }
            result = new Lambert2();
            SetLambert2Phi1(result, ConvertToLatitude(GetLambertWithoutScalePhi1(projection), LatLongAngularUnit));
            SetLambert2FalseN(result, ConvertToDistance(GetLambert2FalseN(projection), LinearUnit));
            SetLambert2Lambda0(result, ConvertToLongitude(GetLambertWithoutScaleLambda0(projection), LatLongAngularUnit));
            SetLambert2Phi0(result, ConvertToLatitude(GetLambertWithoutScalePhi0(projection), LatLongAngularUnit));
            SetLambert2Phi2(result, ConvertToLatitude(GetLambertWithoutScalePhi2(projection), LatLongAngularUnit));
            SetLambert2FalseE(result, ConvertToDistance(GetLambert2FalseE(projection), LinearUnit));
            return result;
        }

        /// <summary>
        /// Fills a Lambert with two latitudes, Phi0 and Phi, and a longitude. The scale is taken
        /// from GetLambertConformalConicScale0 without unit conversion. The false offsets use
        /// LinearUnit like the other builders.
        /// </summary>
        private IProjectionParam ToLambertConformalConic(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection projection) {
            var result = default(Lambert);
            if(projection == null) {
                return null;
            }
            result = new Lambert();
            SetLambertLambda0(result, ConvertToLongitude(GetLambertConformalConicLambda0(projection), LatLongAngularUnit));
            SetLambertPhi0(result, ConvertToLatitude(GetLambertConformalConicPhi0(projection), LatLongAngularUnit));
            SetLambertPhi(result, ConvertToLatitude(GetLambertConformalConicPhi(projection), LatLongAngularUnit));
            SetLambertFalseN(result, ConvertToDistance(GetLambertConformalConicFalseN(projection), LinearUnit));
            SetLambertFalseE(result, ConvertToDistance(GetLambertConformalConicFalseE(projection), LinearUnit));
            SetLambertScale(result, GetLambertConformalConicScale0(projection));
            return result;
        }
    }
}
