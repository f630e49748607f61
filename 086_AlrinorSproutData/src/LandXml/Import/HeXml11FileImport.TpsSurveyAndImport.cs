using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using HexagonLandXML = Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXML;
using HexagonLandXMLSurvey = Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurvey;
using HexagonLandXMLSurveyInstrumentSetup = Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetup;
using HexagonLandXMLSurveyInstrumentSetupRawObservation =
    Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation;
using HexagonLandXMLSurveyTPSCorrection = Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyTPSCorrection;
using LandXml12 = Alrinor.Sprout.Data.LandXml.V12.LandXML;
using EDMType = Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        #region Constructors

        public HeXml11FileImport(LandXml12 rawLandXml, Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            // Marks the data source as format version 1.1.
            DataSource.Version = new VersionInfo {Major = 1, Minor = 1};
            // Null when the file carries no vendor-specific root; later steps check for this.
            rawHexagonLandXml = rawLandXml.Items.OfType<HexagonLandXML>().FirstOrDefault();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Walks every survey in the vendor section; does nothing when the file has no vendor root
        /// or no surveys.
        /// </summary>
        private void ProcessTPSSurvey()
        {
            IEnumerable<HexagonLandXMLSurvey> surveys = rawHexagonLandXml != null ? rawHexagonLandXml.Survey : null;

            if (surveys != null)
            {
                foreach (var survey in surveys)
                {
                    var tpsCorrections = survey.TPSCorrection;
                    var instrumentSetups = survey.InstrumentSetup;

                    // Corrections are attached before the setups of the same survey are processed.
                    if (tpsCorrections != null)
                    {
                        foreach (var hexagonTPSCorrection in tpsCorrections)
                        {
                            // A correction is kept only when its instrument serial number matches
                            // a known instrument; unmatched corrections are dropped without
                            // notice.
                            if (TPSInstrumentDetails.TryGetValue(hexagonTPSCorrection.instSerNum,
                                                                 out TPSInstrumentDetail tpsInstrumentDetail))
                            {
                                tpsInstrumentDetail.TPSCorrection = GetAndProcessTPSCorrection(hexagonTPSCorrection);
                            }
                        }
                    }

                    if (instrumentSetups != null)
                    {
                        foreach (var instrumentSetup in instrumentSetups)
                        {
                            // The setup is processed before its raw observations, which are
                            // handled in file order.
                            GetAndProcessTPSInstrumentSetup(instrumentSetup);

                            var hexagonRawObservations = instrumentSetup.RawObservation;

                            if (hexagonRawObservations != null)
                            {
                                foreach (var hexagonRawObservation in hexagonRawObservations)
                                {
                                    GetAndProcessProcessTPSInstrumentMeasurement(hexagonRawObservation);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // Priority order: an explicit reflector name wins; otherwise a reflectorless EDM kind
            // maps to the built-in reflectorless reflector; anything else leaves the name empty.
            var reflectorName = string.IsNullOrEmpty(hexagonRawObservation.reflectorName) == false
                                    ? hexagonRawObservation.reflectorName
                                    : hexagonRawObservation.edmKindSpecified
                                        ? hexagonRawObservation.edmKind == EDMType.reflectorless
                                              ? TPSReflector.Reflectorless.Name
                                              : string.Empty
                                        : string.Empty;

            // A missing prism constant stays NaN so the later check can tell "not given" apart
            // from a real zero offset, which is converted to the import's linear unit.
            var prismConstant = hexagonRawObservation.prismConstantSpecified
                                    ? hexagonRawObservation.prismConstant.ToDistance(LinearUnit)
                                    : double.NaN;

            // Ensures a reflector exists so the name comparison below never dereferences null.
            if (target.Reflector == null)
            {
                target.Reflector = new TPSReflector();
            }

            // A given prism constant that differs from the target's current one always replaces
            // the reflector, even when the name is empty, and returns early so the name-only check
            // below cannot overwrite it.
#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(prismConstant) == false && target.PrismConstant != prismConstant)
            {
                target.Reflector = GetOrCreateTPSReflector(reflectorName, prismConstant);
                return;
            }
#endif

            // With no name and no differing constant there is nothing to compare, so the existing
            // or freshly created default reflector is kept.
            if (string.IsNullOrEmpty(reflectorName))
            {
                return;
            }

            // Only a name mismatch swaps the reflector; prismConstant may still be NaN here and is
            // passed as is.
            if (string.Equals(target.Reflector.Name, reflectorName) == false)
            {
                target.Reflector = GetOrCreateTPSReflector(reflectorName, prismConstant);
            }
        }

        /// <summary>
        /// Measurements are put before traverse applications.
        /// </summary>
        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            PutTPSMeasurements(unit);
            PutTPSTraverseApplications(unit);
        }

        public override void Import(DataContext context)
        {
#if OTHER_DOMAIN_VERSION
            Options = context.AdditionalData as LandXmlImportOptions;
#endif

            // Units and the reference system are set up first because later conversions, such as
            // the prism constant, rely on LinearUnit.
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();

            // Everything from point creation to the final put runs inside one catalog operation
            // unit, disposed at the end of the block.
            using (var unit = BeginImport(context))
            {
                CreatePoints();
                ProcessTechnicalPoints();
                CreateTPSSurvey();

                // The TPS pass is skipped when CreateTPSSurvey produced no measurements.
                if (Measurements != null && Measurements.Any())
                {
                    ProcessTPSSurvey();
                }

                CreateLines();
                if (Lines != null)
                {
                    if (Lines.Any())
                    {
                        ProcessLines();
                    }
                }

                CreateAreas();
                if (Areas != null)
                {
                    if (Areas.Any())
                    {
                        ProcessAreas();
                    }
                }

                CreateInfrastructures(context);

                if (FacilityParts != null)
                {
                    if (FacilityParts.Any())
                    {
                        ProcessInfrastructures();
                    }
                }

                EnsureQualitySet(context);
                PutCoordinateSystem(unit);
                PutTPSSurvey(unit);
                PutLines(unit);
                PutAreas(unit);
                PutSurfaces(unit);
                PutCodeLookupTable(unit);
                PutImages(unit, context.TransformationSetProvider);
                // The satellite survey is created and processed only after the earlier entities
                // have been put, and before the points, so this block keeps that position when
                // steps are reordered.
                CreateGPSSurvey();
                ProcessGNSSSurvey();
                PutGNSSSurvey(unit);
                // Points are put late, after the surveys, lines, areas and images that were built
                // from them.
                PutPoints(unit);
                PutAlignments(unit);
                PutInfrastructures(unit);
                // Runs last so it sees existing entities changed by every earlier step.
                PutModifiedExistingEntities(unit);
            }
        }

        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            // A null input gives a null system. Any other input must be CoordinateTypeCoordinates
            // or the cast throws, and its gridCoordinatesStdDev is read without a null check.
            if(hexagonCoordinateTypeCoordinates == null) return null;
            var hCoords = (CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates;
            return new Dom.CoordinateReferenceSystem
            {
                CoordinateSystem = ToCoordinateSystemKind(hCoords.originalCoordSysKind),
#if OTHER_DOMAIN_VERSION
                StandardDeviations = hCoords.gridCoordinatesStdDev.StandardDeviations,
#endif
#if OTHER_DOMAIN_VERSION
                ProbabilityMagnification = hCoords.gridCoordinatesStdDev.probabilityMagnification
#endif
            };
        }

        /// <summary>
        /// Unlisted enum values map to Undefined rather than throwing.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;

                case CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;

                case CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Undefined;
        }

        private static CoordinateSystemKind ToCoordinateSystemKind(CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;

                case CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;

                case CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Undefined;
        }

        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(HeXml.V11.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case HeXml.V11.GeodeticDatumKind.Global:
                    return Dom.GeodeticDatumKind.Global;

                case HeXml.V11.GeodeticDatumKind.Local:
                    return Dom.GeodeticDatumKind.Local;
            }

            return Dom.GeodeticDatumKind.Undefined;
        }

        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case GeodeticDatumKindType.Global:
                    return Dom.GeodeticDatumKind.Global;

                case GeodeticDatumKindType.Local:
                    return Dom.GeodeticDatumKind.Local;
            }

            return Dom.GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Both undefined and unlisted height kinds map to None.
        /// </summary>
        private static HeightKind ToHeightKind(HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                case HeightKindType.undefined:
                    return HeightKind.None;

                case HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;

                case HeightKindType.orthometric:
                    return HeightKind.Orthometric;
            }

            return HeightKind.None;
        }

        /// <summary>
        /// averaged maps to Derived, measured to Observed, navigated to Navigation and estimated to
        /// Rough; unlisted values map to Unknown.
        /// </summary>
        private static PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case PointClassType.control:
                    return PointRole.Control;

                case PointClassType.adjusted:
                    return PointRole.Adjusted;

                case PointClassType.reference:
                    return PointRole.Reference;

                case PointClassType.averaged:
                    return PointRole.DerivedPoint;

                case PointClassType.measured:
                    return PointRole.Observed;

                case PointClassType.navigated:
                    return PointRole.Navigation;

                case PointClassType.estimated:
                    return PointRole.Rough;

                case PointClassType.indefinite:
                    return PointRole.Unknown;
            }

            return PointRole.Unknown;
        }

        #endregion
    }
}
