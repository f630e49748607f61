/*
 * Converts the deserialized LandXML 1.3 coordinate-system elements (projections, datum
 * transformations, ellipsoid, projected 2D transformation, 1D approximation) into the domain
 * objects used by the rest of the program, and assembles them into a TransformationSet. The set
 * converters (ToHexagon and ToKprj) drive everything else. They read the set kind, derive an
 * AffineTransformationStatus from it, convert the ellipsoid, projection and datum transformations,
 * and build the projected transformation according to that status. If the projected transformation
 * implements ITwostep, they then attach the projection, datum transformation and ellipsoid to it.
 * The Knet region repeats the same mappings under ToKprj names, so both families build equal
 * objects. Every method is static and shares no state; each call only reads its input element and
 * returns new objects.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using Alrinor.Sprout.Data.LandXml.HeXml.V13;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using NLog;

    /// <summary>
    /// This class implement the necessary method for import file
    /// </summary>
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Convert HexagonLandXMLCoordinateSystemProjection to Projection
        /// </summary>
        /// <param name="projection">HexagonLandXMLCoordinateSystemProjection to convert</param>
        /// <returns>Projection converted</returns>
        public static Projection ToHexagon(HexagonLandXMLCoordinateSystemProjection projection)
        {
            // Stays null when projection.Item matches none of the type tests below, including a
            // null Item, since every "is" test is false for null. The method then returns a
            // Projection that carries only the element's name.
            IProjectionParam returnProjection = null;

            // Each branch tests the runtime type of the deserialized choice element, casts it, and
            // copies its fields into a new domain parameter object of the matching kind.
            if (projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)
            {
                Lambert2 lambert2 = new Lambert2();
                HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambert2OfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)projection.Item;
                // lambda0, phi0, phi1 and phi2 are assigned as read, with no longitude or latitude
                // wrapping, unlike the Cassini-Soldner, Mercator, oblique Mercator and polar
                // stereographic branches.
                lambert2.FalseE = lambert2OfLandXml.falseE;
                lambert2.FalseN = lambert2OfLandXml.falseN;
                lambert2.Lambda0 = lambert2OfLandXml.lambda0;
                lambert2.Phi0 = lambert2OfLandXml.phi0;
                lambert2.Phi1 = lambert2OfLandXml.phi1;
                lambert2.Phi2 = lambert2OfLandXml.phi2;
                returnProjection = lambert2;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)
            {
                // This branch assigns no Lambda0. Only the false easting and northing, phi0 and
                // phi are copied, and the file's scale0 becomes Scale.
                Lambert lambert = new Lambert();
                HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambertOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)projection.Item;
                lambert.FalseE = lambertOfLandXml.falseE;
                lambert.FalseN = lambertOfLandXml.falseN;
                lambert.Phi0 = lambertOfLandXml.phi0;
                lambert.Phi = lambertOfLandXml.phi;
                lambert.Scale = lambertOfLandXml.scale0;
                returnProjection = lambert;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)
            {
                CassiniSoldner cassiniSoldner = new CassiniSoldner();
                HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cassiniSoldnerOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)projection.Item;
                cassiniSoldner.FalseE = cassiniSoldnerOfLandXml.falseE;
                cassiniSoldner.FalseN = cassiniSoldnerOfLandXml.falseN;
                // Cassini-Soldner copies only the false easting and northing, origin longitude and latitude.
                // The longitude and latitude are wrapped as radian angle values.
                cassiniSoldner.Lambda0 = cassiniSoldnerOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                cassiniSoldner.Phi0 = cassiniSoldnerOfLandXml.phi0.ToLatitude(AngularUnit.RADIAN);
                returnProjection = cassiniSoldner;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionMercatorProjection)
            {
                // Mercator receives only the false easting and northing plus lambda0, which is
                // wrapped as a longitude in radians, so the number in the file is read as a radian
                // value.
                Mercator mercator = new Mercator();
                HexagonLandXMLCoordinateSystemProjectionMercatorProjection mercatorOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionMercatorProjection)projection.Item;
                mercator.FalseE = mercatorOfLandXml.falseE;
                mercator.FalseN = mercatorOfLandXml.falseN;
                mercator.Lambda0 = mercatorOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                returnProjection = mercator;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionObliqueMercator)
            {
                // lambda0 and phi0 are wrapped as radian longitude and latitude, while angle and
                // scale0 are copied as plain numbers. ToAngleKind maps the file's angleChoice
                // value onto the domain AngleKind.
                ObliqueMercator obliqueMercator = new ObliqueMercator();
                HexagonLandXMLCoordinateSystemProjectionObliqueMercator obliqueMercatorOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection.Item;
                obliqueMercator.FalseE = obliqueMercatorOfLandXml.falseE;
                obliqueMercator.FalseN = obliqueMercatorOfLandXml.falseN;
                obliqueMercator.Lambda0 = obliqueMercatorOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                obliqueMercator.Phi0 = obliqueMercatorOfLandXml.phi0.ToLatitude(AngularUnit.RADIAN);
                obliqueMercator.Angle = obliqueMercatorOfLandXml.angle;
                obliqueMercator.AngleKind = ToAngleKind(obliqueMercatorOfLandXml.angleChoice);
                obliqueMercator.Scale = obliqueMercatorOfLandXml.scale0;
                returnProjection = obliqueMercator;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)
            {
                // Polar stereographic takes lambda0 as a radian longitude and scale0, and assigns
                // no phi0.
                PolarStereographic polarStereographic = new PolarStereographic();
                HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection polarStereographicOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection.Item;
                polarStereographic.FalseE = polarStereographicOfLandXml.falseE;
                polarStereographic.FalseN = polarStereographicOfLandXml.falseN;
                polarStereographic.Lambda0 = polarStereographicOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                polarStereographic.Scale = polarStereographicOfLandXml.scale0;
                returnProjection = polarStereographic;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)
            {
                DoubleStereographic doubleStereographic = new DoubleStereographic();
                HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographicOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)projection.Item;
                doubleStereographic.FalseE = doubleStereographicOfLandXml.falseE;
                doubleStereographic.FalseN = doubleStereographicOfLandXml.falseN;
                // The double stereographic branch assigns lambda0 and phi0 as read, without the
                // radian conversion used in the Mercator and Cassini-Soldner branches.
                doubleStereographic.Lambda0 = doubleStereographicOfLandXml.lambda0;
                doubleStereographic.Phi0 = doubleStereographicOfLandXml.phi0;
                doubleStereographic.Scale = doubleStereographicOfLandXml.scale0;
                returnProjection = doubleStereographic;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
            {
                // Copies lambda0 and phi0 as read, like the double stereographic branch. It also
                // copies angle, angleChoice (through ToAngleKind), the rectify value and scale0.
                RectifiedSkewedOrthometric rectifiedSkewedOrthometric = new RectifiedSkewedOrthometric();
                HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection rectifiedSkewedOrthometricOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection.Item;
                rectifiedSkewedOrthometric.FalseE = rectifiedSkewedOrthometricOfLandXml.falseE;
                rectifiedSkewedOrthometric.FalseN = rectifiedSkewedOrthometricOfLandXml.falseN;
                rectifiedSkewedOrthometric.Lambda0 = rectifiedSkewedOrthometricOfLandXml.lambda0;
                rectifiedSkewedOrthometric.Phi0 = rectifiedSkewedOrthometricOfLandXml.phi0;
                rectifiedSkewedOrthometric.Angle = rectifiedSkewedOrthometricOfLandXml.angle;
                rectifiedSkewedOrthometric.AngleKind = ToAngleKind(rectifiedSkewedOrthometricOfLandXml.angleChoice);
                rectifiedSkewedOrthometric.Rectify = rectifiedSkewedOrthometricOfLandXml.rectify;
                rectifiedSkewedOrthometric.Scale = rectifiedSkewedOrthometricOfLandXml.scale0;
                returnProjection = rectifiedSkewedOrthometric;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionUTMProjection)
            {
                // UTM leaves through an early return. CreateUtmProjectionParameters receives the
                // whole projection element, and its result is cast to Projection. The cast throws
                // InvalidCastException if that result is not a Projection, and the name and
                // parameter assignments below do not run for this branch.
                return (Projection)CreateUtmProjectionParameters(projection);
            }

            // Shared wrap-up for every non-UTM outcome: the element's name goes on the wrapper and
            // the parameter object, possibly null, becomes ProjectionParam.
            Projection projOut = new Projection();
            projOut.Name = projection.name;
            projOut.ProjectionParam = returnProjection;

            return projOut;
        }

        /// <summary>
        /// Convert TransformationType to Transformation
        /// </summary>
        /// <param name="transformation">TransformationType to convert</param>
        /// <returns>Transformation converted</returns>
        public static DatumTransformation ToHexagon(HexagonLandXMLCoordinateSystemDatumTransformation transformation)
        {
            // Stays null unless the datum element carries a Helmert3DTransformationType. Otherwise
            // the returned DatumTransformation has only a name and a null TransformationParam.
            IHelmert3D trs3d = null;

            // The "is" test is false for null, so a missing Helmert3DTransformation element ends
            // up the same as one of an unexpected type.
            if (transformation.Helmert3DTransformation is Helmert3DTransformationType)
            {
                Helmert3D toReturn = new Helmert3D();
                Helmert3DTransformationType helmert3DTransformation = transformation.Helmert3DTransformation as Helmert3DTransformationType;

                // Height kind and transformation model are translated from the file's enums
                // through the ToHeightKind and ToTransformationModelKind mappers of this class.
                toReturn.HeightKind = ToHeightKind(helmert3DTransformation.heightKind);
                toReturn.ModelKind = ToTransformationModelKind(helmert3DTransformation.transformationModel);

                // The three rotation components are wrapped as radian values, while the rotation
                // origin and shift below are wrapped in meters. For example, rotationX = 0.00001
                // becomes a rotation component of 0.00001 rad.
                toReturn.Rotation = Vector3D.From(
                    helmert3DTransformation.rotationX,
                    helmert3DTransformation.rotationY,
                    helmert3DTransformation.rotationZ,
                    AngularUnit.RADIAN);

                toReturn.RotationOrigin = Vector3D.From(
                    helmert3DTransformation.rotationOriginalX,
                    helmert3DTransformation.rotationOriginalY,
                    helmert3DTransformation.rotationOriginalZ,
                    LinearUnit.METER);

                toReturn.Shift = Vector3D.From(
                    helmert3DTransformation.shiftdX,
                    helmert3DTransformation.shiftdY,
                    helmert3DTransformation.shiftdZ,
                    LinearUnit.METER);

                // Scale is assigned as a bare number, not wrapped in a unit like the three vectors
                // above.
                toReturn.Scale = helmert3DTransformation.scale;

                trs3d = toReturn;
            }

            DatumTransformation datumProjectionToReturn = new DatumTransformation();
            datumProjectionToReturn.Name = transformation.name;
            datumProjectionToReturn.TransformationParam = trs3d;

            return datumProjectionToReturn;
        }

        /// <summary>
        /// Convert HexagonLandXMLCoordinateSystemEllipsoid to Ellipsoid
        /// </summary>
        /// <param name="ellipsoid">HexagonLandXMLCoordinateSystemEllipsoid to convert</param>
        /// <returns>Ellipsoid converted</returns>
        public static Ellipsoid ToHexagon(HexagonLandXMLCoordinateSystemEllipsoid ellipsoid)
        {
            // Only the name and SemiMajorAxis are copied. Every other property keeps the value a
            // new Ellipsoid starts with.
            Ellipsoid toReturn = new Ellipsoid();
            toReturn.Name = ellipsoid.name;
            toReturn.SemiMajorAxis = ellipsoid.SemiMajorAxis;
            return toReturn;
        }

        /// <summary>
        /// Convert HexagonLandXMLCoordinateSystemProjectedTransformation to Transformation
        /// </summary>
        /// <param name="projection">HexagonLandXMLCoordinateSystemProjectedTransformation to convert</param>
        /// <param name="coordinateSystemStatus">Status if projection</param>
        /// <returns>Transformation converted</returns>
        public static Transformation ToHexagon(HexagonLandXMLCoordinateSystemProjectedTransformation projection, AffineTransformationStatus coordinateSystemStatus)
        {
            // The status chooses the concrete type. BEFORE_SET_PROJECTION yields a Twostep, which
            // the set converter later fills through ITwostep if it implements that interface.
            // AFTER_SET_PROJECTION yields a plain Transformation carrying the 2D Helmert values.
            Transformation projOut = coordinateSystemStatus == AffineTransformationStatus.BEFORE_SET_PROJECTION
                ? (Transformation)new Twostep()
                : new Transformation();

            // Requires a non-null element, because reading name from null throws
            // NullReferenceException. The set converters pass ProjectedTransformation straight in,
            // without a null check.
            projOut.Name = projection.name;

            Helmert2D hybrid2D = null;
            // Only a Helmert2DTransformationType is accepted. Any other content of
            // Hybrid3DTransformation, or none, leaves TransformationParam null.
            Helmert2DTransformationType trs2dType =
                projection.Hybrid3DTransformation as Helmert2DTransformationType;
            if (trs2dType != null)
            {
                hybrid2D = new Helmert2D();

                // Under BEFORE_SET_PROJECTION a Helmert2D is still attached, but none of the
                // file's rotation, origin, shift, scale or model values are copied, so it keeps
                // the values of a new Helmert2D. The file values are read only under
                // AFTER_SET_PROJECTION.
                if (coordinateSystemStatus != AffineTransformationStatus.BEFORE_SET_PROJECTION)
                {
                    // Rotation becomes a raw radian angle. The origin and shift are built with
                    // Vector2D.FromRaw from their two numbers each, whereas the datum
                    // transformation's vectors carry explicit meter units.
                    hybrid2D.Rotation = trs2dType.rotation.ToRawAngle(AngularUnit.RADIAN);

                    hybrid2D.RotationOrigin = Vector2D.FromRaw(
                            trs2dType.rotationOriginalX,
                            trs2dType.rotationOriginalY);

                    hybrid2D.Shift = Vector2D.FromRaw(
                            trs2dType.shiftdX,
                            trs2dType.shiftdY);

                    hybrid2D.Scale = trs2dType.scale;

                    hybrid2D.ModelKind = ToTransformationModelKind(trs2dType.transformationModel);
                }
            }

            projOut.TransformationParam = hybrid2D;
            return projOut;
        }

        /// <summary>
        /// Convert HexagonLandXMLCoordinateSystem to TransformationSet
        /// </summary>
        /// <param name="coordinateSystem">HexagonLandXMLCoordinateSystem to convert</param>
        /// <param name="sampled">If is old or new projection</param>
        /// <param name="fileContainsCoordinateSystemSet">True if imported file contains only CoordinateSystemSet</param>
        /// <param name="logger">the logger to use to log</param>
        /// <returns>TransformationSet converted</returns>
        public static TransformationSet ToHexagon(HexagonLandXMLCoordinateSystem coordinateSystem, bool sampled, bool fileContainsCoordinateSystemSet, Logger logger)
        {
            // Later steps depend on earlier ones. The kind decides the status, and the status
            // decides whether a Twostep or a plain Transformation is built and so whether the
            // projection, datum and ellipsoid get attached to it.
            TransformationSet set = new TransformationSet();

            // Name const
            set.Name = coordinateSystem.name;

            // TransformationSetKind
            set.TransformationSetKind = coordinateSystem.typeSpecified
                ? ToTransformationSetKind(coordinateSystem.type)
                : TransformationSetKind.PROJECTION_THEN_TRANSFORMATION;

            // Only TRANSFORMATION_THEN_PROJECTION gives AFTER_SET_PROJECTION; any other kind gives
            // BEFORE_SET_PROJECTION. Example: a file without a type defaults to
            // PROJECTION_THEN_TRANSFORMATION, which gives BEFORE_SET_PROJECTION and therefore a
            // Twostep with a default Helmert2D.
            AffineTransformationStatus affineTransformationStatus =
                set.TransformationSetKind == TransformationSetKind.TRANSFORMATION_THEN_PROJECTION
                ? AffineTransformationStatus.AFTER_SET_PROJECTION
                : AffineTransformationStatus.BEFORE_SET_PROJECTION;

            // The same Ellipsoid instance is placed on the set here and on the two-step object
            // further down, so both refer to one object.
            Ellipsoid ellipsoid = coordinateSystem.Ellipsoid != null ? ToHexagon(coordinateSystem.Ellipsoid) : null;
            set.Ellipsoid = ellipsoid;

            // Null when the file has no projection element. The steps below guard on that, except
            // HasProjectionIgnoringRotation, which receives the value as it is.
            Projection projectionRead = coordinateSystem.Projection != null ? ToHexagon(coordinateSystem.Projection) : null;

            // Trs
            DatumTransformation datumTransformation = null;
            if (coordinateSystem.DatumTransformation != null)
            {
                // Each datum transformation in the list is converted, but every iteration
                // overwrites the variable, so only the last one reaches the two-step object. An
                // absent or empty list leaves it null.
                foreach (HexagonLandXMLCoordinateSystemDatumTransformation trs12datum in coordinateSystem.DatumTransformation)
                {
                    datumTransformation = ToHexagon(trs12datum);
                }
            }

            // Hybrid
            Transformation hybridTrans = ToHexagon(coordinateSystem.ProjectedTransformation, affineTransformationStatus);

            // Non-null only when the built transformation implements ITwostep. Otherwise the
            // projection, datum and ellipsoid wiring below is skipped and the set holds just the
            // transformation.
            ITwostep hybrid2d = hybridTrans as ITwostep;
            if (hybrid2d != null && HasProjectionIgnoringRotation(projectionRead))
            {
                // The warning is written only for files that were not sampled. Nothing else
                // depends on this check, so the projection is still attached below in both cases.
                if (!sampled)
                {
                    logger.Warn("RotationInsteadOfScale is not supported with Twostepprojection and will be ignored");
                }
            }

            // Without a projection element, neither set.Projection nor the two-step projection
            // fields are assigned.
            if (projectionRead != null)
            {
                // Projection
                if (ShouldSetProjection(fileContainsCoordinateSystemSet, coordinateSystem.ProjectedTransformation, projectionRead, sampled))
                {
                    // ShouldSetProjection decides from the file flag, the projected transformation
                    // element, the projection and the sampled flag whether the set itself holds
                    // the projection. The two-step object receives it either way.
                    set.Projection = projectionRead;
                }

                if (hybrid2d != null)
                {
                    // The two-step object takes the parameter object, not the Projection wrapper,
                    // so the name is kept separately in OriginalProjectionName.
                    hybrid2d.Projection = projectionRead.ProjectionParam;
                    hybrid2d.OriginalProjectionName = projectionRead.Name;
                }
            }

            if (hybrid2d != null)
            {
                if (datumTransformation != null)
                {
                    // The "as" cast gives null when the datum's parameter is not an IHelmert3D,
                    // for example when the file had no Helmert 3D element. The datum's name is
                    // still recorded.
                    hybrid2d.DatumTransformation = datumTransformation.TransformationParam as IHelmert3D;
                    hybrid2d.OriginalDatumTransformationName = datumTransformation.Name;
                }

                // Assigned even when the file had no ellipsoid, in which case the two-step
                // object's Ellipsoid becomes null.
                hybrid2d.Ellipsoid = ellipsoid;
            }

            // Holds the object configured above, whether a Twostep or a plain Transformation. The
            // geoid and CsCs models are then passed through unchanged from the file.
            set.ProjectedTransformation = hybridTrans;

            // GeoidModel
            set.GeoidModel = coordinateSystem.GeoidModel;

            // CsCsModel
            set.CsCsModel = coordinateSystem.CsCsModel;

            return set;
        }

        /// <summary>
        /// Convert Approx1DTransformationType to Approx1D
        /// </summary>
        /// <param name="approx1D">Approx1DTransformationType to convert</param>
        /// <returns>Approx1DTransformationType converted</returns>
        public static Approx1D ToHexagonApprox1D(Approx1DTransformationType approx1D)
        {
            // Copies X0 and Y0 as read, stores parC as C, and maps the height kind through
            // ToHeightKind. No validation is applied.
            Approx1D toReturn = new Approx1D();
            toReturn.X0 = approx1D.X0;
            toReturn.Y0 = approx1D.Y0;
            toReturn.C = approx1D.parC;
            toReturn.HeightKind = ToHeightKind(approx1D.heightKind);
            return toReturn;
        }

        #region Knet

        /// <summary>
        /// Convert CoordinateSystem LandXml to CoordinateSystems
        /// </summary>
        /// <param name="projection">a <see cref="HexagonLandXMLCoordinateSystemProjection"/> describing a <see cref="Projection"/></param>
        /// <returns>the new <see cref="Projection"/> object</returns>
        internal static Projection ToKprjProjection(HexagonLandXMLCoordinateSystemProjection projection)
        {
            // Builds the same parameter objects, field for field, as ToHexagon does for
            // projections, including the branches without radian wrapping and the UTM early
            // return. Keep both in step when changing a mapping.
            IProjectionParam returnProjection = null;

            if (projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)
            {
                Lambert2 lambert = new Lambert2();
                HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambertOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)projection.Item;
                lambert.FalseE = lambertOfLandXml.falseE;
                lambert.FalseN = lambertOfLandXml.falseN;
                lambert.Lambda0 = lambertOfLandXml.lambda0;
                lambert.Phi0 = lambertOfLandXml.phi0;
                lambert.Phi1 = lambertOfLandXml.phi1;
                lambert.Phi2 = lambertOfLandXml.phi2;
                returnProjection = lambert;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)
            {
                Lambert lambert = new Lambert();
                HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambertOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)projection.Item;
                lambert.FalseE = lambertOfLandXml.falseE;
                lambert.FalseN = lambertOfLandXml.falseN;
                lambert.Phi0 = lambertOfLandXml.phi0;
                lambert.Phi = lambertOfLandXml.phi;
                lambert.Scale = lambertOfLandXml.scale0;
                returnProjection = lambert;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)
            {
                CassiniSoldner cassiniSoldner = new CassiniSoldner();
                HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cassiniSoldnerOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)projection.Item;
                cassiniSoldner.FalseE = cassiniSoldnerOfLandXml.falseE;
                cassiniSoldner.FalseN = cassiniSoldnerOfLandXml.falseN;
                // As in ToHexagon, the Cassini-Soldner origin values are wrapped as radian
                // longitude and latitude.
                cassiniSoldner.Lambda0 = cassiniSoldnerOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                cassiniSoldner.Phi0 = cassiniSoldnerOfLandXml.phi0.ToLatitude(AngularUnit.RADIAN);
                returnProjection = cassiniSoldner;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionMercatorProjection)
            {
                Mercator mercator = new Mercator();
                HexagonLandXMLCoordinateSystemProjectionMercatorProjection mercatorOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionMercatorProjection)projection.Item;
                mercator.FalseE = mercatorOfLandXml.falseE;
                mercator.FalseN = mercatorOfLandXml.falseN;
                mercator.Lambda0 = mercatorOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                returnProjection = mercator;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionObliqueMercator)
            {
                ObliqueMercator obliqueMercator = new ObliqueMercator();
                HexagonLandXMLCoordinateSystemProjectionObliqueMercator obliqueMercatorOfLandXml =
                   (HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection.Item;
                obliqueMercator.FalseE = obliqueMercatorOfLandXml.falseE;
                obliqueMercator.FalseN = obliqueMercatorOfLandXml.falseN;
                obliqueMercator.Lambda0 = obliqueMercatorOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                obliqueMercator.Phi0 = obliqueMercatorOfLandXml.phi0.ToLatitude(AngularUnit.RADIAN);
                obliqueMercator.Angle = obliqueMercatorOfLandXml.angle;
                obliqueMercator.AngleKind = ToAngleKind(obliqueMercatorOfLandXml.angleChoice);
                obliqueMercator.Scale = obliqueMercatorOfLandXml.scale0;
                returnProjection = obliqueMercator;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)
            {
                PolarStereographic polarStereographic = new PolarStereographic();
                HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection polarStereographicOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection.Item;
                polarStereographic.FalseE = polarStereographicOfLandXml.falseE;
                polarStereographic.FalseN = polarStereographicOfLandXml.falseN;
                polarStereographic.Lambda0 = polarStereographicOfLandXml.lambda0.ToLongitude(AngularUnit.RADIAN);
                polarStereographic.Scale = polarStereographicOfLandXml.scale0;
                returnProjection = polarStereographic;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)
            {
                DoubleStereographic doubleStereographic = new DoubleStereographic();
                HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographicOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)projection.Item;
                doubleStereographic.FalseE = doubleStereographicOfLandXml.falseE;
                doubleStereographic.FalseN = doubleStereographicOfLandXml.falseN;
                // lambda0 and phi0 are assigned as read here too, matching the ToHexagon double
                // stereographic branch.
                doubleStereographic.Lambda0 = doubleStereographicOfLandXml.lambda0;
                doubleStereographic.Phi0 = doubleStereographicOfLandXml.phi0;
                doubleStereographic.Scale = doubleStereographicOfLandXml.scale0;
                returnProjection = doubleStereographic;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
            {
                RectifiedSkewedOrthometric rectifiedSkewedOrthometric = new RectifiedSkewedOrthometric();
                HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection rectifiedSkewedOrthometricOfLandXml =
                    (HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection.Item;
                rectifiedSkewedOrthometric.FalseE = rectifiedSkewedOrthometricOfLandXml.falseE;
                rectifiedSkewedOrthometric.FalseN = rectifiedSkewedOrthometricOfLandXml.falseN;
                rectifiedSkewedOrthometric.Lambda0 = rectifiedSkewedOrthometricOfLandXml.lambda0;
                rectifiedSkewedOrthometric.Phi0 = rectifiedSkewedOrthometricOfLandXml.phi0;
                rectifiedSkewedOrthometric.Angle = rectifiedSkewedOrthometricOfLandXml.angle;
                rectifiedSkewedOrthometric.AngleKind = ToAngleKind(rectifiedSkewedOrthometricOfLandXml.angleChoice);
                rectifiedSkewedOrthometric.Rectify = rectifiedSkewedOrthometricOfLandXml.rectify;
                rectifiedSkewedOrthometric.Scale = rectifiedSkewedOrthometricOfLandXml.scale0;
                returnProjection = rectifiedSkewedOrthometric;
            }
            else if (projection.Item is HexagonLandXMLCoordinateSystemProjectionUTMProjection)
            {
                // Same early return as in ToHexagon, so the name assignment below is not applied
                // for UTM.
                return (Projection)CreateUtmProjectionParameters(projection);
            }

            Projection projOut = new Projection();
            projOut.Name = projection.name;
            projOut.ProjectionParam = returnProjection;

            return projOut;
        }

        /// <summary>
        /// Convert Transformationtype from LandXml to the core type
        /// </summary>
        /// <param name="transformation">a <see cref="HexagonLandXMLCoordinateSystemDatumTransformation"/> describing a <see cref="DatumTransformation"/></param>
        /// <returns>the new <see cref="DatumTransformation"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
        internal static DatumTransformation ToKprjProjection(HexagonLandXMLCoordinateSystemDatumTransformation transformation)
        {
            // Same Helmert 3D mapping as the ToHexagon overload: radian rotations, meter origin
            // and shift, plain scale, and a null parameter when no Helmert3DTransformationType is
            // present.
            IHelmert3D trs3d = null;

            if (transformation.Helmert3DTransformation is Helmert3DTransformationType)
            {
                Helmert3D toReturn = new Helmert3D();
                Helmert3DTransformationType helmert3DTransformation = transformation.Helmert3DTransformation as Helmert3DTransformationType;

                toReturn.HeightKind = ToHeightKind(helmert3DTransformation.heightKind);
                toReturn.ModelKind = ToTransformationModelKind(helmert3DTransformation.transformationModel);

                toReturn.Rotation = Vector3D.From(
                    helmert3DTransformation.rotationX,
                    helmert3DTransformation.rotationY,
                    helmert3DTransformation.rotationZ,
                    AngularUnit.RADIAN);

                toReturn.RotationOrigin = Vector3D.From(
                    helmert3DTransformation.rotationOriginalX,
                    helmert3DTransformation.rotationOriginalY,
                    helmert3DTransformation.rotationOriginalZ,
                    LinearUnit.METER);

                toReturn.Shift = Vector3D.From(
                    helmert3DTransformation.shiftdX,
                    helmert3DTransformation.shiftdY,
                    helmert3DTransformation.shiftdZ,
                    LinearUnit.METER);

                toReturn.Scale = helmert3DTransformation.scale;

                trs3d = toReturn;
            }

            DatumTransformation datumProjectionToReturn = new DatumTransformation();
            datumProjectionToReturn.Name = transformation.name;
            datumProjectionToReturn.TransformationParam = trs3d;

            return datumProjectionToReturn;
        }

        /// <summary>
        /// Convert Approx1DTransformationType from LandXml to the core type
        /// </summary>
        /// <param name="approx1D">a <see cref="Approx1DTransformationType"/> from LandXML</param>
        /// <returns>the corresponding <see cref="Approx1D"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "Reviewed. Suppression is OK here, because the correct term is used.")]
        internal static Approx1D ToKprjApprox1D(Approx1DTransformationType approx1D)
        {
            // Same copy as ToHexagonApprox1D: X0, Y0, parC into C, and the height kind mapped
            // through ToHeightKind.
            Approx1D toReturn = new Approx1D();
            toReturn.X0 = approx1D.X0;
            toReturn.Y0 = approx1D.Y0;
            toReturn.C = approx1D.parC;
            toReturn.HeightKind = ToHeightKind(approx1D.heightKind);
            return toReturn;
        }

        /// <summary>
        /// Convert CoordinateSystem from LandXml to the core type
        /// </summary>
        /// <param name="projection">a <see cref="HexagonLandXMLCoordinateSystemProjectedTransformation"/> describing a <see cref="Transformation"/></param>
        /// <param name="coordinateSystemStatus">the corrsponding <see cref="AffineTransformationStatus"/> of the <paramref name="projection"/></param>
        /// <returns>the new <see cref="Transformation"/></returns>
        internal static Transformation ToKprjProjection(HexagonLandXMLCoordinateSystemProjectedTransformation projection, AffineTransformationStatus coordinateSystemStatus)
        {
            // Same status rule as the ToHexagon overload: BEFORE_SET_PROJECTION yields a Twostep
            // whose Helmert2D keeps its initial values.
            Transformation projOut = coordinateSystemStatus == AffineTransformationStatus.BEFORE_SET_PROJECTION
                ? (Transformation)new Twostep()
                : new Transformation();

            projOut.Name = projection.name;

            Helmert2D hybrid2D = null;
            Helmert2DTransformationType trs2dType =
                projection.Hybrid3DTransformation as Helmert2DTransformationType;
            if (trs2dType != null)
            {
                hybrid2D = new Helmert2D();

                // The file's 2D Helmert values are read only outside BEFORE_SET_PROJECTION.
                if (coordinateSystemStatus != AffineTransformationStatus.BEFORE_SET_PROJECTION)
                {
                    hybrid2D.Rotation = trs2dType.rotation.ToRawAngle(AngularUnit.RADIAN);

                    hybrid2D.RotationOrigin = Vector2D.FromRaw(
                            trs2dType.rotationOriginalX,
                            trs2dType.rotationOriginalY);

                    hybrid2D.Shift = Vector2D.FromRaw(
                            trs2dType.shiftdX,
                            trs2dType.shiftdY);

                    hybrid2D.Scale = trs2dType.scale;

                    hybrid2D.ModelKind = ToTransformationModelKind(trs2dType.transformationModel);
                }
            }

            projOut.TransformationParam = hybrid2D;
            return projOut;
        }

        /// <summary>
        /// Convert CoordinateSystem LandXml to CoordinateSystems
        /// </summary>
        /// <param name="coordinateSystem">a <see cref="HexagonLandXMLCoordinateSystem"/> describing a <see cref="TransformationSet"/></param>
        /// <param name="sampled">indicating if the exchange file was sampled</param>
        /// <param name="fileContainsCoordinateSystemSet">True if imported file contains only CoordinateSystemSet</param>
        /// <param name="logger">the logger to use to log</param>
        /// <returns>the new <see cref="TransformationSet"/></returns>
        internal static TransformationSet ToKprj(HexagonLandXMLCoordinateSystem coordinateSystem, bool sampled, bool fileContainsCoordinateSystemSet, Logger logger)
        {
            // Mirrors the ToHexagon set converter step for step, differing only in calling the
            // ToKprjProjection overloads for the projection, datum transformations and projected
            // transformation. The ellipsoid still goes through ToHexagon.
            TransformationSet set = new TransformationSet();

            // Name const
            set.Name = coordinateSystem.name;

            // TransformationSetKind
            set.TransformationSetKind = coordinateSystem.typeSpecified
                ? ToTransformationSetKind(coordinateSystem.type)
                : TransformationSetKind.PROJECTION_THEN_TRANSFORMATION;

            AffineTransformationStatus affineTransformationStatus =
                set.TransformationSetKind == TransformationSetKind.TRANSFORMATION_THEN_PROJECTION
                ? AffineTransformationStatus.AFTER_SET_PROJECTION
                : AffineTransformationStatus.BEFORE_SET_PROJECTION;

            // The same ellipsoid object goes on the set and on the two-step object below.
            Ellipsoid ellipsoid = coordinateSystem.Ellipsoid != null ? ToHexagon(coordinateSystem.Ellipsoid) : null;
            set.Ellipsoid = ellipsoid;

            Projection projectionRead = coordinateSystem.Projection != null ? ToKprjProjection(coordinateSystem.Projection) : null;

            // Trs
            DatumTransformation datumTransformation = null;
            if (coordinateSystem.DatumTransformation != null)
            {
                foreach (HexagonLandXMLCoordinateSystemDatumTransformation trs12datum in coordinateSystem.DatumTransformation)
                {
                    // Overwritten on each iteration, so only the last datum transformation in the
                    // list is kept.
                    datumTransformation = ToKprjProjection(trs12datum);
                }
            }

            // Hybrid
            Transformation hybridTrans = ToKprjProjection(coordinateSystem.ProjectedTransformation, affineTransformationStatus);

            ITwostep hybrid2d = hybridTrans as ITwostep;
            // The warning depends on the object implementing ITwostep, on
            // HasProjectionIgnoringRotation, and on the file not being sampled.
            if (hybrid2d != null && HasProjectionIgnoringRotation(projectionRead))
            {
                if (!sampled)
                {
                    logger.Warn("RotationInsteadOfScale is not supported with Twostepprojection and will be ignored");
                }
            }

            if (projectionRead != null)
            {
                // Projection
                if (ShouldSetProjection(fileContainsCoordinateSystemSet, coordinateSystem.ProjectedTransformation, projectionRead, sampled))
                {
                    // Assigned only when ShouldSetProjection agrees, while the two-step object
                    // below receives the projection regardless.
                    set.Projection = projectionRead;
                }

                if (hybrid2d != null)
                {
                    hybrid2d.Projection = projectionRead.ProjectionParam;
                    hybrid2d.OriginalProjectionName = projectionRead.Name;
                }
            }

            if (hybrid2d != null)
            {
                if (datumTransformation != null)
                {
                    // Null when the datum carried no IHelmert3D parameter, while the name is still
                    // recorded.
                    hybrid2d.DatumTransformation = datumTransformation.TransformationParam as IHelmert3D;
                    hybrid2d.OriginalDatumTransformationName = datumTransformation.Name;
                }

                // Set even when null, like in the ToHexagon set converter.
                hybrid2d.Ellipsoid = ellipsoid;
            }

            // Stores the configured object, then copies the geoid and CsCs models from the file
            // unchanged.
            set.ProjectedTransformation = hybridTrans;

            // GeoidModel
            set.GeoidModel = coordinateSystem.GeoidModel;

            // CsCsModel
            set.CsCsModel = coordinateSystem.CsCsModel;

            return set;
        }

        #endregion
    }
}
