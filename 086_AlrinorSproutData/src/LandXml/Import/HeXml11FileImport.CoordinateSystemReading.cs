namespace Alrinor.Sprout.Data.LandXml.Import {
    using System.Xml.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V11;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// File import using the HeXML 1.1 schema.
    /// </summary>
    internal sealed partial class HeXml11FileImport : LandXml12FileImport {
        private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice) {
            // Each table pairs a HeXML enum value with its model counterpart. Extending a schema
            // enum means adding a row here and resizing the array.
            EnumMapItem<AngleChoiceType, AngleKind>[] enumMap = new EnumMapItem<AngleChoiceType, AngleKind>[2]{
                new(AngleChoiceType.azimuthGrid, AngleKind.AzimuthGrid),
                new(AngleChoiceType.azimuthNorth, AngleKind.AzimuthNorth),
            };

            return Convert(hexagonAngleChoice, enumMap);
        }

#if OTHER_VERSION // another version of ToResidualDistributionKind; the fuller one is built from HeXml11FileImport.PointCodesAndCscsModels.cs
        private static ResidualDistributionKind ToResidualDistributionKind(ResidualDistrKindType hexagonResidualDistributionKind) {
            // "specified" means applying all residuals, and "percentage" means calculating a
            // percentage transformation. The schema names do not match the model names one to one.
            EnumMapItem<ResidualDistrKindType, ResidualDistributionKind>[] enumMap = new EnumMapItem<ResidualDistrKindType, ResidualDistributionKind>[3]{
                new(ResidualDistrKindType.none, ResidualDistributionKind.None),
                new(ResidualDistrKindType.specified, ResidualDistributionKind.ApplyAllResiduals),
                new(ResidualDistrKindType.percentage, ResidualDistributionKind.CalculatePercentageTransformation),
            };

            return Convert(hexagonResidualDistributionKind, enumMap);
        }
#endif

        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType) {
            EnumMapItem<CoordinateSystemType, TransformationSetKind>[] enumMap = new EnumMapItem<CoordinateSystemType, TransformationSetKind>[3]{
                new(CoordinateSystemType.localCartesian, TransformationSetKind.Local),
                new(CoordinateSystemType.projection, TransformationSetKind.Projected),
                new(CoordinateSystemType.projectionAndSite, TransformationSetKind.Local),
            };

            return Convert(hexagonCoordinateSystemType, enumMap);
        }

        private static TransformationModelKind ToTransformationModelKind(TransformationModelType hexagonTransformationModelType) {
            EnumMapItem<TransformationModelType, TransformationModelKind>[] enumMap = new EnumMapItem<TransformationModelType, TransformationModelKind>[3]{
                new(TransformationModelType.full, TransformationModelKind.Full),
                new(TransformationModelType.scaleAndRotate, TransformationModelKind.ScaleAndRotate),
                new(TransformationModelType.shift, TransformationModelKind.ShiftOnly),
            };

            return Convert(hexagonTransformationModelType, enumMap);
        }

        /// <summary>
        /// Builds the application's projection parameters from whichever concrete projection
        /// element the file holds. The first matching type wins, and each branch copies only the
        /// fields that its projection model has.
        /// </summary>
        private static IProjectionParam CreateCustomizedProjectionParameters(HexagonLandXMLCoordinateSystem hexagonCrs) {
            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldner) {
                return new CassiniSoldner() {
                    Phi0 = hexagonCassiniSoldner.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    Lambda0 = hexagonCassiniSoldner.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonCassiniSoldner.falseN,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographic) {
                return new DoubleStereographic() {
#if OTHER_DOMAIN_VERSION
                    Scale0 = hexagonDoubleStereographic.scale0,
#endif
                    Phi0 = hexagonDoubleStereographic.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    Lambda0 = hexagonDoubleStereographic.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonDoubleStereographic.falseN,
                    FalseE = hexagonDoubleStereographic.falseE,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambert2) {
                return new Lambert2() {
                    Phi1 = hexagonLambert2.phi1.ToLatitude(Math.Units.AngularUnit.Degree),
                    Phi2 = hexagonLambert2.phi2.ToLatitude(Math.Units.AngularUnit.Degree),
                    Lambda0 = hexagonLambert2.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonLambert2.falseN,
                    FalseE = hexagonLambert2.falseE,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambert) {
                return new Lambert {
                    Scale = hexagonLambert.scale0,
                    Phi0 = hexagonLambert.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    Lambda0 = hexagonLambert.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonLambert.falseN,
                    FalseE = hexagonLambert.falseE,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercator) {
                return new Mercator {
                    Lambda0 = hexagonMercator.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonMercator.falseN,
                    FalseE = hexagonMercator.falseE,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonObliqueMercator) {
                return new ObliqueMercator {
                    Scale = hexagonObliqueMercator.scale,
                    Phi0 = hexagonObliqueMercator.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    Lambda0 = hexagonObliqueMercator.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonObliqueMercator.falseN,
                    FalseE = hexagonObliqueMercator.falseE,
                    Angle = hexagonObliqueMercator.angle.ToAngle(hexagonObliqueMercator.angleDefinedInDegreesMinutesSeconds.MapToAngularUnit()),
                    AngleKind = ToAngleKind(hexagonObliqueMercator.angleChoice),
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographic) {
                return new PolarStereographic {
                    Lambda0 = hexagonPolarStereographic.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    Phi0 = hexagonPolarStereographic.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonPolarStereographic.falseN,
                    FalseE = hexagonPolarStereographic.falseE,
                };
            }

            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRso) {
                return new RectifiedSkewedOrthometric {
                    Scale = hexagonRso.scale0,
                    Lambda0 = hexagonRso.lambda0.ToLongitude(Math.Units.AngularUnit.Degree),
                    Phi0 = hexagonRso.phi0.ToLatitude(Math.Units.AngularUnit.Degree),
                    FalseN = hexagonRso.falseN,
                    FalseE = hexagonRso.falseE,
                    Angle = hexagonRso.angle.ToAngle(hexagonRso.angleDefinedInDegreesMinutesSeconds.MapToAngularUnit()),
                    AngleKind = ToAngleKind(hexagonRso.angleChoice),
                    Rectify = hexagonRso.rectify
                };
            }

            // This is reached when Projection.Item is null or is a type with no branch above,
            // because an "is" pattern never matches null.
            throw new System.NotSupportedException("No Projection available.");
        }

        /// <summary>
        /// Only false easting and false northing are copied for the UTM case. Any other projection
        /// type falls through to the customized builder.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(HexagonLandXMLCoordinateSystem hexagonCrs) {
            if (hexagonCrs.Projection.Item is HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection) {
#if OTHER_DOMAIN_VERSION
                return new UniversalTransverseMercator { FalseE = hexagonTransverseMercatorProjection.falseE, FalseN = hexagonTransverseMercatorProjection.falseN, };
#endif
            }

            return CreateCustomizedProjectionParameters(hexagonCrs);
        }

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        protected override IEllipsoid Read_Ellipsoid(XElement container, bool onlyFileProperties = false) {
            HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid = new HexagonLandXMLCoordinateSystemEllipsoid();

            // With onlyFileProperties set, nothing is loaded. The returned ellipsoid then carries
            // the default values of a freshly constructed HeXML ellipsoid, including its name.
            if (!onlyFileProperties) {
                LoadContent(container, hexagonEllipsoid);
            }

            return new Ellipsoid() {
                Flattening = hexagonEllipsoid.Flattening,
                SemiMajorAxis = hexagonEllipsoid.SemiMajorAxis,
                Name = hexagonEllipsoid.name
            };
        }
#endif

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        protected override IHelmert2D Read_Helmert2D(XElement container) {
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();

            LoadContent(container, hexagonDatumTransformation);

            var hexagonHelmert2D = hexagonDatumTransformation.Item as Helmert2DTransformationType;

            // If the item is missing or is not a 2D Helmert element, a default-constructed element
            // is used. The result is then a transformation with default values, not an exception.
            hexagonHelmert2D ??= new(); // Should not happen, if import file is valid.

            return new Helmert2D() {
                Scale = hexagonHelmert2D.scale,
                Shift = new Vector2D(hexagonHelmert2D.shiftdX, hexagonHelmert2D.shiftdY),
                Rotation = hexagonHelmert2D.rotation,
                RotationOrigin = new Vector2D(hexagonHelmert2D.rotationOriginalX, hexagonHelmert2D.rotationOriginalY),
                ModelKind = ToTransformationModelKind(hexagonHelmert2D.transformationModel),
            };
        }
#endif

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        protected override IHelmert3D Read_Helmert3D(XElement container) {
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();

            LoadContent(container, hexagonDatumTransformation);

            var hexagonHelmert3D = hexagonDatumTransformation.Item as Helmert3DTransformationType;

            // As in the 2D case, a missing or differently typed item gives a Helmert3D built from
            // default-constructed values.
            hexagonHelmert3D ??= new(); // Should not happen, if import file is valid.

            return new Helmert3D() {
                Scale = hexagonHelmert3D.scale,
                Shift = new Vector3D(hexagonHelmert3D.shiftdX, hexagonHelmert3D.shiftdY, hexagonHelmert3D.shiftdZ),
                RotationX = hexagonHelmert3D.rotationX.ToRawAngle(Math.Units.AngularUnit.Degree),
                RotationY = hexagonHelmert3D.rotationY.ToRawAngle(Math.Units.AngularUnit.Degree),
                RotationZ = hexagonHelmert3D.rotationZ.ToRawAngle(Math.Units.AngularUnit.Degree),
                HeightKind = hexagonHelmert3D.heightKind.MapToHeightKind(),
                ModelKind = ToTransformationModelKind(hexagonHelmert3D.transformationModel),
            };
        }
#endif

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        /// <summary>
        /// Reads a projected transformation element and keeps only its projection and name.
        /// </summary>
        protected override IOnestep Read_ProjectionAndSite(XElement container) {
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();

            LoadContent(container, hexagonProjectedTransformation);

            // The one-step result holds only the projection and the name of the projected
            // transformation.
            return new Onestep(
                this.Read_Projection(hexagonProjectedTransformation.Projection),
                hexagonProjectedTransformation.name
            );
        }
#endif

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        protected override ITransformationSet Read_CoordinateSystem(XElement container) {
            HexagonLandXMLCoordinateSystem hexagonCrs = new HexagonLandXMLCoordinateSystem();

            LoadContent(container, hexagonCrs);

            HexagonLandXMLCoordinateSystemProjection hexagonProjection = hexagonCrs.Projection;
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation = hexagonCrs.DatumTransformation;
            HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid = hexagonCrs.Ellipsoid;
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation = hexagonCrs.ProjectedTransformation;
            HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel = hexagonCrs.GeoidModel;
            HexagonLandXMLCoordinateSystemCsCsModel hexagonCsCsModel = hexagonCrs.CsCsModel;
            AngleKind angleKind;
            // When the type attribute is absent, the kind stays Unset. Without the check, the
            // enum's default value would be converted as if the file had set it.
            TransformationSetKind transformationSetKind = hexagonCrs.typeSpecified
                ? ToTransformationSetKind(hexagonCrs.type)
                : TransformationSetKind.Unset;

            // The properties are read in initializer order. The ellipsoid, both transformations,
            // the projection, the geoid model and the CSCS model each come from their own child of
            // the loaded system.
            TransformationSet crs = new TransformationSet {
                Name = hexagonCrs.name,
                TransformationSetKind = transformationSetKind,
                Ellipsoid = this.Read_Ellipsoid(hexagonEllipsoid),
                DatumTransformation = this.Read_Transformation(hexagonDatumTransformation),
                Projection = this.Read_Projection(hexagonProjection, out angleKind),
                ProjectedTransformation = this.Read_Transformation(hexagonProjectedTransformation),
                GeoidModel = this.Read_GeoidModel(hexagonGeoidModel),
                CscsModel = this.Read_CscsModel(hexagonCsCsModel),
                ResidualDistributionKind = ToResidualDistributionKind(hexagonCrs.residualDistributionKind),
            };

            return crs;
        }
#endif

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        protected override IProjectionParam Read_Projection(XElement container, out AngleKind angleKind) {
            HexagonLandXMLCoordinateSystemProjection hexagonProjection = new HexagonLandXMLCoordinateSystemProjection();

            LoadContent(container, hexagonProjection);

            // The out value is always AzimuthGrid, whatever the file contains. The file's own
            // angle choice reaches the model only inside the oblique Mercator and RSO parameters.
            angleKind = AngleKind.AzimuthGrid;

            return this.Read_Projection(hexagonProjection);
        }
#endif

        private IProjectionParam Read_Projection(HexagonLandXMLCoordinateSystemProjection hexagonProjection) {
            // The Create methods take a whole coordinate system, so the bare projection is wrapped
            // in an otherwise empty one. Only Projection is read from it.
            var crs = new HexagonLandXMLCoordinateSystem() {
                Projection = hexagonProjection
            };

            // Transverse Mercator goes through the UTM builder; every other projection type goes
            // to the customized builder. Both routes end in the same dispatch, so a new projection
            // type only needs a branch in CreateCustomizedProjectionParameters.
            return hexagonProjection.Item is HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
                ? CreateUtmProjectionParameters(crs)
                : CreateCustomizedProjectionParameters(crs);
        }

#if OTHER_VERSION // override of a Read_ method that no base declares (another version of the base's XElement reading; HeXml11FileImport reads coordinate systems from the schema objects in HeXml11FileImport.PointCodesAndCscsModels.cs/.CoordinateSystemParameters.cs and this file)
        /// <summary>
        /// Loads the datum transformation element and wraps the converted transformation together
        /// with the element's name.
        /// </summary>
        protected override ITransformation Read_DatumTransformation(XElement container) {
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();

            LoadContent(container, hexagonDatumTransformation);

            return new Transformation(
                this.Read_Transformation(hexagonDatumTransformation),
                hexagonDatumTransformation.name
            );
        }
#endif
    }
}
