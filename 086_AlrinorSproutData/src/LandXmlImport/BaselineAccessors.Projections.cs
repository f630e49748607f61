/*
 * Turns HeXML V1.2 projection elements into domain Projection objects and caches them by name.
 * ResolveProjection looks the name up in the Projections map. On a miss, BuildBaseProjection
 * creates a Projection and fills its parameters through ExtractProjectionParam, which picks a
 * converter by the runtime type of the inner projection item. Each Create method copies fields
 * into a new domain parameter object. Distances are converted with LinearUnit, longitudes and
 * latitudes with LatLongAngularUnit, and other angles with AngularUnit. Those unit properties are
 * read at conversion time, so they must hold the file's units before a name is first resolved.
 */
namespace LandXmlImport
{
    #region Using Directives

    using System.Linq;
    using System.Runtime.CompilerServices;

    using Alrinor.Sprout.Data.LandXml.HeXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Math;

    #endregion Using Directives

    /// <summary>
    /// reads projection definitions of HeXML V1.2 files into domain projections
    /// </summary>
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        #region Methods

        /// <summary>
        /// read projection definition from LandXML
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>new projection object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Projection ResolveProjection(HexagonLandXMLCoordinateSystemProjection item)
        {
            Projection result;

            // A null or empty name returns null before the map is touched, so unnamed projections
            // are neither cached nor shared.
            if (IsNullOrEmptyString(GetLandXmlProjectionName(item)))
            {
                return null;
            }

            // The name is the cache key. A later element with a name already seen gets the same
            // Projection instance, and its own parameters are not read, so the units in effect at
            // the first resolve stay baked in.
            if (!this.Projections.TryGetValue((string)GetLandXmlProjectionName(item), out result))
            {
                result = this.BuildBaseProjection(item);
                // AddChecked is only reached after TryGetValue missed, so the key is new at this
                // point.
                this.Projections.AddChecked((string)GetLandXmlProjectionName(item), result);
            }

            return result;
        }

        /// <summary>
        /// save coordinate system
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>a Projection representing the input item</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Projection BuildBaseProjection(HexagonLandXMLCoordinateSystemProjection item)
        {
            Projection result = new Projection();
            // The name is stored as the getter returns it, without the string cast that
            // ResolveProjection applies for the map key.
            SetProjectionName(result, GetLandXmlProjectionName(item));
            // If the inner item matches none of the known kinds, ExtractProjectionParam returns
            // null and the Projection is still created, just without parameters.
            SetProjectionParam(result, this.ExtractProjectionParam(GetLandXmlProjectionItem(item)));

            return result;
        }

        /// <summary>
        /// read the projection type details from xml into the landxml-type
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>an xml-projection</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam ExtractProjectionParam(object item)
        {
            // The type tests run in a fixed order and the first match wins. A null item fails
            // every as-test and falls through to the final null.
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cas = item as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (cas != null)
            {
                return ConvertCassiniSoldnerProjection(cas);
            }

            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection cust = item as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if (cust != null)
            {
                // Customized payloads are not converted field by field. The value from
                // GetLandXmlProjectionParam is cast straight to IProjectionParam, and that cast
                // throws InvalidCastException if the value is some other non-null type.
                return (IProjectionParam)GetLandXmlProjectionParam(cust);
            }

            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection dob = item as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (dob != null)
            {
                return ConvertDoubleStereographicProjection(dob);
            }

            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lcc = item as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if (lcc != null)
            {
                // The two Lambert kinds go to separate builders and domain types: Lambert for the
                // conformal conic element, Lambert2 for the element without scale.
                return this.CreateLambert(lcc);
            }

            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lam = item as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if (lam != null)
            {
                return this.CreateLambert2(lam);
            }

            HexagonLandXMLCoordinateSystemProjectionMercatorProjection mer = item as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if (mer != null)
            {
                return this.CreateMercator(mer);
            }

            HexagonLandXMLCoordinateSystemProjectionObliqueMercator obm = item as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if (obm != null)
            {
                return this.CreateObliqueMercator(obm);
            }

            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection plr = item as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if (plr != null)
            {
                return this.CreatePolarStereographic(plr);
            }

            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection rso = item as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if (rso != null)
            {
                return this.CreateRectifiedSkewedOrthometric(rso);
            }

            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection tsm = item as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if (tsm != null)
            {
                return this.CreateTransverseMercator(tsm);
            }

            HexagonLandXMLCoordinateSystemProjectionUTMProjection utm = item as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if (utm != null)
            {
                // As with the customized case, the getter's result is cast directly. A null result
                // passes the cast and is returned as null.
                return (IProjectionParam)GetLandXmlProjectionItemValue(utm);
            }

            // Any other payload type leaves the Projection without parameters; no exception is
            // raised.
            return null;
        }

        /// <summary>
        /// read a transverse mercator projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateTransverseMercator(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection item)
        {
            // A null element yields null instead of an empty TransverseMercator.
            if (item == null)
            {
                return null;
            }

            TransverseMercator result = new TransverseMercator();
            // False easting and northing are distances and go through LinearUnit.
            SetTransverseMercatorFalseE(result, ConvertToDistance(GetTransverseMercatorFalseE(item), this.LinearUnit));
            SetTransverseMercatorFalseN(result, ConvertToDistance(GetTransverseMercatorFalseN(item), this.LinearUnit));
            // The origin longitude and latitude use LatLongAngularUnit, while the zone width on
            // the following line is a plain angle and uses AngularUnit, so the two unit settings
            // may differ without mixing up these fields.
            SetTransverseMercatorLambda0(result, ConvertToLongitude(GetTransverseMercatorLambda0(item), this.LatLongAngularUnit));
            SetTransverseMercatorPhi0(result, ConvertToLatitude(GetTransverseMercatorPhi0(item), this.LatLongAngularUnit));
            SetTransverseMercatorZoneWidth(result, ConvertToAngle(GetTransverseMercatorZoneWidth(item), this.AngularUnit));
            // Scale is a unitless factor and is copied without conversion.
            SetTransverseMercatorScale(result, GetTransverseMercatorScale(item));
            return result;
        }

        /// <summary>
        /// read a rectified skewed orthometric projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateRectifiedSkewedOrthometric(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            // Same null guard as the other Create methods: null in, null out.
            if (item == null)
            {
                return null;
            }

            RectifiedSkewedOrthometric result = new RectifiedSkewedOrthometric();
            SetRectifiedSkewedFalseE(result, ConvertToDistance(GetRectifiedSkewedFalseE(item), this.LinearUnit));
            SetRectifiedSkewedFalseN(result, ConvertToDistance(GetRectifiedSkewedFalseN(item), this.LinearUnit));
            SetRectifiedSkewedLambda0(result, ConvertToLongitude(GetRectifiedSkewedLambda0(item), this.LatLongAngularUnit));
            SetRectifiedSkewedPhi0(result, ConvertToLatitude(GetRectifiedSkewedPhi0(item), this.LatLongAngularUnit));
            // The skew angle goes through ConvertToAngle here, whereas CreateObliqueMercator
            // passes its angle through ConvertToRawAngle; both use AngularUnit.
            SetRectifiedSkewedAngle(result, ConvertToAngle(GetRectifiedSkewedAngle(item), this.AngularUnit));
            // The angle kind is derived from the element's angle choice by ConvertToAngleKind and
            // stored next to the angle value, so both must be set together.
            SetRectifiedSkewedAngleKind(result, ConvertToAngleKind(GetRectifiedSkewedAngleChoice(item)));
            // The rectify value and the scale are copied as read, with no unit conversion.
            SetRectifiedSkewedRectify(result, GetRectifiedSkewedRectify(item));
            SetRectifiedSkewedScale(result, GetRectifiedSkewedScale(item));
            return result;
        }

        /// <summary>
        /// read a polar stereographic projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreatePolarStereographic(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection item)
        {
            if (item == null)
            {
                return null;
            }

            // Only the false origin, the origin longitude and latitude, and the scale are set;
            // this kind has no zone width or angle.
            PolarStereographic result = new PolarStereographic();
            SetPolarStereographicFalseE(result, ConvertToDistance(GetPolarStereographicFalseE(item), this.LinearUnit));
            SetPolarStereographicFalseN(result, ConvertToDistance(GetPolarStereographicFalseN(item), this.LinearUnit));
            SetPolarStereographicLambda0(result, ConvertToLongitude(GetPolarStereographicLambda0(item), this.LatLongAngularUnit));
            SetPolarStereographicPhi0(result, ConvertToLatitude(GetPolarStereographicPhi0(item), this.LatLongAngularUnit));
            // The scale is taken unconverted, like in the other scaled projections.
            SetPolarStereographicScale(result, GetPolarStereographicScale(item));
            return result;
        }

        /// <summary>
        /// read an oblique mercator projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateObliqueMercator(HexagonLandXMLCoordinateSystemProjectionObliqueMercator item)
        {
            // Null in, null out, matching the other builders.
            if (item == null)
            {
                return null;
            }

            ObliqueMercator result = new ObliqueMercator();
            SetObliqueMercatorFalseE(result, ConvertToDistance(GetObliqueMercatorFalseE(item), this.LinearUnit));
            SetObliqueMercatorFalseN(result, ConvertToDistance(GetObliqueMercatorFalseN(item), this.LinearUnit));
            SetObliqueMercatorLambda0(result, ConvertToLongitude(GetObliqueMercatorLambda0(item), this.LatLongAngularUnit));
            SetObliqueMercatorPhi0(result, ConvertToLatitude(GetObliqueMercatorPhi0(item), this.LatLongAngularUnit));
            // Unlike the rectified skewed case, this angle goes through ConvertToRawAngle rather
            // than ConvertToAngle, still with AngularUnit.
            SetObliqueMercatorAngle(result, ConvertToRawAngle(GetObliqueMercatorAngle(item), this.AngularUnit));
            // The angle kind comes from the element's angle choice, just as for the rectified
            // skewed projection.
            SetObliqueMercatorAngleKind(result, ConvertToAngleKind(GetObliqueMercatorAngleChoice(item)));
            SetObliqueMercatorScale(result, GetObliqueMercatorScale(item));
            return result;
        }

        /// <summary>
        /// read a mercator projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateMercator(HexagonLandXMLCoordinateSystemProjectionMercatorProjection item)
        {
            if (item == null)
            {
                return null;
            }

            // Only false easting, false northing and origin longitude are set. No latitude of
            // origin or scale is read from the element, so those fields keep whatever values a new
            // Mercator has.
            Mercator result = new Mercator();
            SetMercatorFalseE(result, ConvertToDistance(GetMercatorFalseE(item), this.LinearUnit));
            SetMercatorFalseN(result, ConvertToDistance(GetMercatorFalseN(item), this.LinearUnit));
            SetMercatorLambda0(result, ConvertToLongitude(GetMercatorLambda0(item), this.LatLongAngularUnit));
            return result;
        }

        /// <summary>
        /// read a lambert projection without scale
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateLambert2(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            // Null element gives null parameters.
            if (item == null)
            {
                return null;
            }

            // This kind carries three latitudes, the origin plus Phi1 and Phi2, all converted with
            // LatLongAngularUnit, and no scale factor.
            Lambert2 result = new Lambert2();
            SetLambert2FalseE(result, ConvertToDistance(GetLambertWithoutScaleFalseE(item), this.LinearUnit));
            SetLambert2FalseN(result, ConvertToDistance(GetLambertWithoutScaleFalseN(item), this.LinearUnit));
            SetLambert2Lambda0(result, ConvertToLongitude(GetLambertWithoutScaleLambda0(item), this.LatLongAngularUnit));
            SetLambert2Phi0(result, ConvertToLatitude(GetLambertWithoutScalePhi0(item), this.LatLongAngularUnit));
            SetLambert2Phi1(result, ConvertToLatitude(GetLambertWithoutScalePhi1(item), this.LatLongAngularUnit));
            SetLambert2Phi2(result, ConvertToLatitude(GetLambertWithoutScalePhi2(item), this.LatLongAngularUnit));
            return result;
        }

        /// <summary>
        /// read a lambert conformal conic projection
        /// </summary>
        /// <param name="item">xml-projection definition</param>
        /// <returns>the projection parameters</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IProjectionParam CreateLambert(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            // Null element gives null parameters.
            if (item == null)
            {
                return null;
            }

            // Besides the origin latitude, this kind has a single further latitude, passed to
            // SetLambertPhi, in contrast to the two of Lambert2.
            Lambert result = new Lambert();
            SetLambertFalseE(result, ConvertToDistance(GetLambertConformalConicFalseE(item), this.LinearUnit));
            SetLambertFalseN(result, ConvertToDistance(GetLambertConformalConicFalseN(item), this.LinearUnit));
            SetLambertLambda0(result, ConvertToLongitude(GetLambertConformalConicLambda0(item), this.LatLongAngularUnit));
            SetLambertPhi0(result, ConvertToLatitude(GetLambertConformalConicPhi0(item), this.LatLongAngularUnit));
            SetLambertPhi(result, ConvertToLatitude(GetLambertConformalConicPhi(item), this.LatLongAngularUnit));
            // The scale comes from the element's Scale0 value and is stored unconverted as the
            // Lambert scale.
            SetLambertScale(result, GetLambertConformalConicScale0(item));
            return result;
        }

        #endregion Methods
    } // end class
} // end namespace
