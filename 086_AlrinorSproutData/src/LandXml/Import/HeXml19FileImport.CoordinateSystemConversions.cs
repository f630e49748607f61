namespace Alrinor.Sprout.Data.LandXml.Import {
    using System;
    using System.Globalization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using HeXml = HeXml.V19;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport {
        #region Methods
        /// <summary>
        /// Returns null when the element is absent, so the caller can treat a missing UTM block as
        /// "no projection".
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateUtmProjectionParameters inner guard left no return
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection) {
            if (hexagonUtmProjection == null) {
                return null;
            }
            // The zone text is parsed with the invariant culture, so a missing, empty or
            // non-numeric zone throws a FormatException or ArgumentNullException rather than
            // defaulting. The parameter is typed object, so a non-UTM instance throws
            // InvalidCastException.
#if OTHER_DOMAIN_VERSION // UTM missing
            return new Utm { Hemisphere = ToHemisphere(((HeXml.UTM)hexagonUtmProjection).hemisphere),
                ZoneNumber = int.Parse(((HeXml.UTM)hexagonUtmProjection).zone, CultureInfo.InvariantCulture) };
#endif
        }
#endif

        /// <summary>
        /// Maps the vendor's angle choice onto the application's angle kinds. Any value other than
        /// adaptive or alpha, including new enum members, falls back to Degree.
        /// </summary>
        private static AngleKind ToAngleKind(HeXml.AngleChoiceType hexagonAngleChoice) {
            if (hexagonAngleChoice == HeXml.AngleChoiceType.adaptive) {
                return AngleKind.Gms;
            }

            if (hexagonAngleChoice == HeXml.AngleChoiceType.alpha) {
                return AngleKind.Gon;
            }

            return AngleKind.Degree;
        }

        /// <summary>
        /// Item1d, Item2d and Item3d are the vendor's names for 1D, 2D and 3D use. Unknown values
        /// fall to None, so the pair then takes no part in the calibration.
        /// </summary>
        private static ControlPointUsage ToControlPointUsage(HeXml.UseKind useKind) {
            switch (useKind) {
                case HeXml.UseKind.Item1d:
                    return ControlPointUsage.Vertical;
                case HeXml.UseKind.Item2d:
                    return ControlPointUsage.Horizontal;
                case HeXml.UseKind.Item3d:
                    return ControlPointUsage.Full;
                case HeXml.UseKind.none:
                    return ControlPointUsage.None;
                default: return ControlPointUsage.None;
            }
        }

        /// <summary>
        /// Unknown model kinds map to Undefined instead of throwing, so the import goes on with a
        /// model kind callers must check for.
        /// </summary>
        private static CscsModelKind ToCscsModelKind(HeXml.CscsModelKindType cscsModelKind) {
            switch (cscsModelKind) {
                case HeXml.CscsModelKindType.cartesian:
                    return CscsModelKind.Cartesian;
                case HeXml.CscsModelKindType.geodetic:
                    return CscsModelKind.Geodetic;
                case HeXml.CscsModelKindType.grid:
                    return CscsModelKind.Grid;
                case HeXml.CscsModelKindType.ellipsoidal:
                    return CscsModelKind.Ellipsoidal;
                default:
                    return CscsModelKind.Undefined;
            }
        }

        /// <summary>
        /// Names map one to one. Any vendor kind not listed becomes None, so the caller sees it as
        /// "not a customized projection".
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(HeXml.CustomizedProjectionKind haexagonCustomizedProjectionKind) {
            switch (haexagonCustomizedProjectionKind) {
                case HeXml.CustomizedProjectionKind.Swiss: return CustomizedProjectionKind.Swiss;
                case HeXml.CustomizedProjectionKind.NewZealand: return CustomizedProjectionKind.NewZealand;
                case HeXml.CustomizedProjectionKind.MalayanRSO: return CustomizedProjectionKind.MalayanRSO;
                case HeXml.CustomizedProjectionKind.Hungarian: return CustomizedProjectionKind.Hungarian;
                case HeXml.CustomizedProjectionKind.Dutch: return CustomizedProjectionKind.Dutch;
                case HeXml.CustomizedProjectionKind.FinishKKJ: return CustomizedProjectionKind.FinishKKJ;
                case HeXml.CustomizedProjectionKind.Swiss95: return CustomizedProjectionKind.Swiss95;
                case HeXml.CustomizedProjectionKind.DKBornholm: return CustomizedProjectionKind.DKBornholm;
                case HeXml.CustomizedProjectionKind.DKJylland: return CustomizedProjectionKind.DKJylland;
                case HeXml.CustomizedProjectionKind.DKSjelland: return CustomizedProjectionKind.DKSjelland;
                case HeXml.CustomizedProjectionKind.SKKrovak: return CustomizedProjectionKind.SKKrovak;
                case HeXml.CustomizedProjectionKind.RomaniaST70: return CustomizedProjectionKind.RomaniaST70;
                case HeXml.CustomizedProjectionKind.DKS34Bornholm: return CustomizedProjectionKind.DKS34Bornholm;
                case HeXml.CustomizedProjectionKind.DKS34Jylland: return CustomizedProjectionKind.DKS34Jylland;
                case HeXml.CustomizedProjectionKind.DKS34Sjelland: return CustomizedProjectionKind.DKS34Sjelland;
                case HeXml.CustomizedProjectionKind.CzechSJTSK: return CustomizedProjectionKind.CzechSJTSK;
                default: return CustomizedProjectionKind.None;
            }
        }

       /// <summary>
       /// Hemisphere values other than north and south give Undefined. A UTM projection can
       /// therefore carry an undefined hemisphere.
       /// </summary>
       private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ToHemisphere(HeXml.HemisphereType hemisphere) {
            if (hemisphere == HeXml.HemisphereType.north) {
#if OTHER_DOMAIN_VERSION // Hemisphere.Northern
                return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.Northern;
#endif
            }
            if (hemisphere == HeXml.HemisphereType.south) {
#if OTHER_DOMAIN_VERSION // Hemisphere.Southern
                return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.Southern;
#endif
            }

            return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.Undefined;
        }

        /// <summary>
        /// Two overloads exist because the schema encodes the same residual distribution setting
        /// with two different enum types. Both must stay in step so either encoding yields the same
        /// application kind.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(HeXml.ResidualDistrKindType hexagonResidualDistributionKind) {
            switch (hexagonResidualDistributionKind) {
                case HeXml.ResidualDistrKindType.nodistribution: return ResidualDistributionKind.None;
                case HeXml.ResidualDistrKindType.distributionwith1distance: return ResidualDistributionKind.DistributionWith1Distance;
                case HeXml.ResidualDistrKindType.distributionwith1distance2: return ResidualDistributionKind.DistributionWith1Distance2;
                case HeXml.ResidualDistrKindType.distributionwith1distance32: return ResidualDistributionKind.DistributionWith1Distance32;
                case HeXml.ResidualDistrKindType.multiquadraticdistribution: return ResidualDistributionKind.MultiquadraticDistribution;
                default: return ResidualDistributionKind.None;
            }
        }

        /// <summary>
        /// Item1s, Item1s2 and Item1s32 stand for 1/s, 1/s² and 1/s^(3/2) weighting, matching the
        /// DistributionWith1Distance* kinds above.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(HeXml.ResidualDistributionKind hexagonResidualDistributionKind) {
            switch (hexagonResidualDistributionKind) {
                case HeXml.ResidualDistributionKind.None: return ResidualDistributionKind.None;
                case HeXml.ResidualDistributionKind.Item1s: return ResidualDistributionKind.DistributionWith1Distance;
                case HeXml.ResidualDistributionKind.Item1s2: return ResidualDistributionKind.DistributionWith1Distance2;
                case HeXml.ResidualDistributionKind.Item1s32: return ResidualDistributionKind.DistributionWith1Distance32;
                case HeXml.ResidualDistributionKind.Multiquatratic: return ResidualDistributionKind.MultiquadraticDistribution;
                default: return ResidualDistributionKind.None;
            }
        }

        /// <summary>Converts the name of the transformation model</summary> 
        /// <param name="hexagonTransformationModelType">jaxb type <see cref="HeXml.TransformationModelType"/></param>
        private static TransformationModelKind ToTransformationModelKind(HeXml.TransformationModelType hexagonTransformationModelType) {
            // Only the two Molodensky variants are recognised. Every other model is reported as
            // Unspecified.
            if (hexagonTransformationModelType == HeXml.TransformationModelType.molodensky) {
                return TransformationModelKind.Molodensky;
            }

            if (hexagonTransformationModelType == HeXml.TransformationModelType.abridgedmolodensky) {
                return TransformationModelKind.AbridgedMolodensky;
            }

            return TransformationModelKind.Unspecified;
        }

        /// <summary>
        /// Item1step and Item2step are the vendor's names for one-step and two-step
        /// transformations. Unknown types become Unspecified.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(HeXml.CoordinateSystemType hexagonCoordinateSystemType) {
            switch (hexagonCoordinateSystemType) {
                case HeXml.CoordinateSystemType.Item1step:
                    return TransformationSetKind.Global1StepTransformation;
                case HeXml.CoordinateSystemType.Item2step:
                    return TransformationSetKind.Global2StepTransformation;
                case HeXml.CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;
                default:
                    return TransformationSetKind.Unspecified;
            }
        }

        /// <summary>
        /// Returns null when the element is absent. The shift offsets are converted with the file's
        /// linear unit, while the instrument and target heights are copied without unit conversion.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(HeXml.Approx1DTransformationType hexagonApproxTransformation) {
            if (hexagonApproxTransformation == null) {
                return null;
            }

            Approx1D result = new Approx1D();
#if OTHER_DOMAIN_VERSION // Approx1D.LevelKind
            result.LevelKind = ToLevelKind(hexagonApproxTransformation.levelType);
#endif
            result.B = hexagonApproxTransformation.instrumentHeight;
            result.C = hexagonApproxTransformation.targetHeight;
            // X0 and Y0 become the shift vector in X, Y order.
#if OTHER_DOMAIN_VERSION // Approx1D.Shift
            result.Shift = new Alrinor.Sprout.Math.Vector2D(hexagonApproxTransformation.X0.ToDistance(LinearUnit), hexagonApproxTransformation.Y0.ToDistance(LinearUnit));
#endif
            result.HeightKind = ToHeightKind(hexagonApproxTransformation.heightKind);
            return result;
        }

        /// <summary>
        /// Returns null when the element is absent. Distances use the file's linear unit and the
        /// origin angles use its latitude/longitude angular unit.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(HeXml.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection) {
            if (hexagonCassiniSoldnerProjection == null) {
                return null;
            }

            CassiniSoldner result = new CassiniSoldner();
#if OTHER_DOMAIN_VERSION // CassiniSoldner.FalseNorthing
            result.FalseNorthing = hexagonCassiniSoldnerProjection.N0.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // CassiniSoldner.FalseEasting
            result.FalseEasting = hexagonCassiniSoldnerProjection.E0.ToDistance(LinearUnit);
#endif
            result.Lambda0 = hexagonCassiniSoldnerProjection.lambda0.ToLongitude(LatLongAngularUnit);
            result.Phi0 = hexagonCassiniSoldnerProjection.phi0.ToLatitude(LatLongAngularUnit);
            return result;
        }

        private IControlPointPair CreateControlPointPair(HeXml.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart hexagonControlPointPair) {
            ControlPoint source = null;
            ControlPoint destination = null;

            // An empty or unresolved pntRefA leaves the source null instead of failing, so callers
            // must accept pairs with only a destination, only a source, or neither.
            if (!string.IsNullOrEmpty(hexagonControlPointPair.pntRefA)) {
                var sourceTechnicalPoint = GetTechnicalPoint(hexagonControlPointPair.pntRefA);
                if (sourceTechnicalPoint != null) {
                    source = new ControlPoint(sourceTechnicalPoint);
                }
            }

            // An empty pntRef yields a null destination, and the height kind step below is skipped
            // for it.
            if (string.IsNullOrEmpty(hexagonControlPointPair.pntRef)) {
                destination = null;
            }
            else {
                // When the reference names no known technical point, a stand-alone control point
                // is built from the systemB coordinates in a local metric XYZ frame. A known point
                // is reused as is and its systemB values are ignored.
                var destinationTechnicalPoint = GetTechnicalPoint(hexagonControlPointPair.pntRef);
                if (destinationTechnicalPoint == null) {
                    destination = new ControlPoint();
#if OTHER_DOMAIN_VERSION // ControlPoint.Name
                    destination.Name = hexagonControlPointPair.pntRef;
#endif
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.LocalXYZMeters
                    destination.Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalXYZMeters), 
                        hexagonControlPointPair.systemBX.ToDistance(LinearUnit), 
                        hexagonControlPointPair.systemBY.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemBZ.ToDistance(LinearUnit), 
                        DimensionKind.Dim3);
#endif
#if OTHER_DOMAIN_VERSION // ControlPoint.Role
                    destination.Role = PointRole.ControlPoints;
#endif
                }
                else {
                    destination = new ControlPoint(destinationTechnicalPoint);
                }
                
                // Reached for both branches above, so the height kind from the pair element always
                // overrides whatever the reused technical point or the new local point carried.
                // This writes through Position.CoordinateReferenceSystem, so with a reused
                // technical point it may also change the CRS held by that point.
                destination.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKind);
            }

            ControlPointPair result = new ControlPointPair();
#if OTHER_DOMAIN_VERSION // ControlPointPair.Usage
            result.Usage = ToControlPointUsage(hexagonControlPointPair.use);
#endif
            result.SourcePoint = source;
            result.DestinationPoint = destination;
            // Residuals are built in east, north, height order, which is the X, Y, Z order of the
            // vector, not the north/east order used for the projection origins.
#if OTHER_DOMAIN_VERSION // ControlPointPair.ResidualProgression
            result.ResidualProgression = new Alrinor.Sprout.Math.Vector3D
                (hexagonControlPointPair.residualEast.ToDistance(LinearUnit), hexagonControlPointPair.residualNorth.ToDistance(LinearUnit), hexagonControlPointPair.residualHeight.ToDistance(LinearUnit));
#endif
            return result;
        }
        #endregion
    }
}
