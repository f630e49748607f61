/*
 * Converts parsed LandXML data into domain objects and writes them to a persistence catalog.
 * Static mappers turn source enumerations into domain enumerations, and each unmatched value falls
 * back to a fixed default. Import runs the shared setup steps and the coordinate-system import
 * first, then opens one catalog operation unit that every export step in the run writes through.
 * Each data group is gated by the import options. The factory helpers at the end build
 * projections, geoid and CSCS models, and RTK rover info from loosely typed source objects through
 * accessor helpers.
 */
using global::System;
using global::System.Linq;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.EDMMode MapEdmMode(Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode mode)
        {
            // Each source mode maps to the domain value of the same name; any value not listed,
            // such as one added to the schema later, yields None rather than throwing.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode value = mode;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.standard:
              return Alrinor.Sprout.Dom.Tps.EDMMode.standard;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.fast:
              return Alrinor.Sprout.Dom.Tps.EDMMode.fast;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.tracking:
              return Alrinor.Sprout.Dom.Tps.EDMMode.tracking;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.rapidtracking:
              return Alrinor.Sprout.Dom.Tps.EDMMode.rapidtracking;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.averaging:
              return Alrinor.Sprout.Dom.Tps.EDMMode.averaging;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.syncrotrack:
              return Alrinor.Sprout.Dom.Tps.EDMMode.syncrotrack;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.precise:
              return Alrinor.Sprout.Dom.Tps.EDMMode.precise;
            default:
              return Alrinor.Sprout.Dom.Tps.EDMMode.None;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.EDMKind MapEdmKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType distanceMeasurementType)
        {
            // The two "no value" cases stay distinct here: unknown maps to None, while none maps
            // to NoEDM. A consumer that tests for NoEDM therefore sees only the explicit none
            // case. Unlisted values also become None.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType value = distanceMeasurementType;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.reflectorless:
              return Alrinor.Sprout.Dom.Tps.EDMKind.Reflectorless;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.reflector:
              return Alrinor.Sprout.Dom.Tps.EDMKind.Reflector;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.longRange:
              return Alrinor.Sprout.Dom.Tps.EDMKind.LongRange;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.unknown:
              return Alrinor.Sprout.Dom.Tps.EDMKind.None;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.none:
              return Alrinor.Sprout.Dom.Tps.EDMKind.NoEDM;
            default:
              return Alrinor.Sprout.Dom.Tps.EDMKind.None;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage MapUseKindToTargetUsage(Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind targetUse)
        {
            // Dimension items map to target usage as follows: Item1d to Height, Item2d to
            // Horizontal, and Item3d to both. Both none and any unlisted value give None.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind value = targetUse;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item1d:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.Height;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item2d:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.Horizontal;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item3d:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.HorizontalAndHeight;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.none:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.None;
            default:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.None;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind MapHeightWeightingKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod)
        {
            // Item1Distance and Item1Distance2 select LSquare and DSquare respectively. Any other
            // value also gives LSquare, so a missing or unexpected method is read the same as
            // Item1Distance.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod value = helmertHgtMethod;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.LSquare;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.DSquare;
            default:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.LSquare;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind MapResectionSolutionKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType resectionType)
        {
            // LeastSqare maps to LeastSquares and Robust maps to Robust. Any other value also
            // becomes LeastSquares, so least squares is the default solution.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType value = resectionType;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType.LeastSqare:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.LeastSquares;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType.Robust:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.Robust;
            default:
              return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.LeastSquares;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetLineStylePattern(Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType landXmlLinestyle)
        {
            // Returns an integer pattern for the LandXML line style. Solid and any unlisted style
            // both return 0, so the two cannot be told apart from the result.
            Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType value = landXmlLinestyle;
            switch (value)
            {
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType.Solid:
                return 0;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType.Dash:
                return 0xF0F0;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType.Dot:
                return 0xAAAA;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType.DashDot:
                return 0xF2F2;
            case Alrinor.Sprout.Data.LandXml.HeXml.V12.LineStyleType.DashDotDot:
                return 0xFAFA;
            default:
                return 0;
            }
        }

        /// <summary>
        /// Options, the collections and the accessor helpers used here belong to this partial class
        /// and its base. The method relies on that shared state, filled in by the setup calls,
        /// before any Put or Export call runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Import(Alrinor.Sprout.Persistence.IPersistenceCatalog catalog, Alrinor.Sprout.Data.LandXml.Import.LandXmlImportOptions options)
        {
            // When this feature-flag check returns true, the method returns at once: Options is
            // not assigned, no setup runs and no catalog unit is opened.
            if (FeatureFlags.FeatureFlags.sWKcHLekY5w(940))
            {
                return;
            }
            // A null options argument is replaced by a default-constructed options object, so the
            // category checks below always have an instance to read.
            Options = options ?? new Alrinor.Sprout.Data.LandXml.Import.LandXmlImportOptions();
            // These three setup calls and the coordinate-system import run before the unit is
            // opened, in the same order as in ImportTransformationSets, and they do not depend on
            // the options.
            U3xMNKmMgo();
            COvMeRwtuk();
            ImportCoordinateSystem();
            // Every write below goes through this single unit, and the using block disposes it at
            // the end or when any step throws.
            using (Alrinor.Sprout.Persistence.ICatalogOperationUnit unit = BeginImport(catalog))
            {
                CrSMVXneqZ();
                // The coordinate system is put whenever any of the all-data, points/lines/areas or
                // TPS categories is requested; a GNSS-only or surfaces-only import skips it.
                if (GetAllData(Options) || GetPointsLinesAreas(Options) || GetTpsData(Options))
                {
                    PutCoordinateSystem(unit);
                }
                // Point conversion depends only on TechnicalPoints holding at least one entry, not
                // on the options.
                if (TechnicalPoints != null && TechnicalPoints.Any())
                {
                    ConvertPoints();
                }
                // Surveys are imported only when Measurements has entries, but ExportTpsData is
                // still called for this category when Measurements is null or empty.
                if (GetAllData(Options) || GetTpsData(Options))
                {
                    v4PMxbXdZF();
                    if (Measurements != null && Measurements.Any())
                    {
                        ImportSurveys();
                    }
                    ExportTpsData(unit);
                }
                // Plan feature lines and parcel areas are read first; conversion to plan features
                // and parcels runs only when Lines or Areas then hold entries. ExportLines and
                // ExportAreas run after both steps in either case.
                if (GetAllData(Options) || GetPointsLinesAreas(Options))
                {
                    ImportPlanFeatureLines();
                    if (Lines != null && Lines.Any())
                    {
                        ImportHexagonPlanFeatures();
                    }
                    ImportParcelAreas();
                    if (Areas != null && Areas.Any())
                    {
                        ImportParcels();
                    }
                    ExportLines(unit);
                    ExportAreas(unit);
                }
                if (GetAllData(Options) || GetSurfaces(Options))
                {
                    DYFMJwTNxS(unit);
                }
                if (GetAllData(Options) || GetTpsData(Options))
                {
                    PutCodeLookupTable(unit);
                }
                // Images are written only for the all-data category; no narrower option enables
                // them.
                if (GetAllData(Options))
                {
                    PutImages(unit);
                }
                if (GetAllData(Options) || GetGnssData(Options))
                {
                    wIRMWDeA7Q();
                    ExportSurveys();
                    nbMMPIX018(unit);
                }
                // Points are put last among the gated groups, after the TPS, line, area and GNSS
                // steps have run.
                if (GetAllData(Options) || GetPointsLinesAreas(Options))
                {
                    PutPoints(unit);
                }
                // Runs on every import that gets past the feature-flag check, whatever the
                // options.
                PutModifiedExistingEntities(unit);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ImportTransformationSets(System.Collections.Generic.IList<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transfSets, Alrinor.Sprout.Persistence.IPersistenceCatalog catalog)
        {
            // Repeats the setup sequence of Import, without the flag check, so that
            // TransformationSet is filled from the current data before it is tested.
            U3xMNKmMgo();
            COvMeRwtuk();
            ImportCoordinateSystem();
            // The set is added only when it exists, passes the TransformationSetChecks test and
            // matches no set already in the list. Calling this twice for the same data therefore
            // adds at most one copy.
            if (TransformationSet != null && PositionKindReader.TransformationSetChecks.tBTnCr1cD(TransformationSet) &&
                !transfSets.Any(MatchesTransformationSet))
            {
                // The CSCS and geoid models are written in their own read-write transaction. That
                // transaction is disposed before the set is added to the list.
                using (var transaction = catalog.BeginReadWrite())
                {
                    PutCSCSModel(transaction);
                    PutGeoidModel(transaction);
                }
                // An existing DataSource is kept; only a missing one is filled from this
                // accessor's DataSource.
                if (TransformationSet.DataSource == null)
                {
                    TransformationSet.DataSource = DataSource;
                }
                // The caller's list is changed in place; no new list is returned.
                transfSets.Add(TransformationSet);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam CreateUtmProjection(object coordinateSystemProjection)
        {
            // A null projection gives a null result instead of an empty Utm object.
            if (coordinateSystemProjection == null)
            {
                return null;
            }
            var utm = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm();
            SetHemisphere(utm, ToHemisphere(GetHemisphere(coordinateSystemProjection)));
            // The zone number text is parsed with the invariant culture; for example "32" gives
            // zone 32 on any machine locale.
            SetZoneNumber(utm, ParseInt(GetZoneNumber(coordinateSystemProjection), GetInvariantCulture()));
            return utm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam CreateCustomProjection(object coordinateSystemProjection)
        {
            // As with UTM, null input gives null. Only the projection kind is copied onto the new
            // Customized object.
            if (coordinateSystemProjection == null)
            {
                return null;
            }
            var customized = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized();
            SetProjectionKind(customized, ToCustomizedProjectionKind(GetCustomizedProjectionKind(coordinateSystemProjection)));
            return customized;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel CreateGeoidModel(object geoidType)
        {
            // Unlike the projection factories, a null geoid source is an error here and throws
            // instead of returning null.
            if (geoidType == null)
            {
                throw new ArgumentNullException(FeatureFlags.FeatureFlags.y2mcHA7bmKp(14856));
            }
            string heightModelFileName = null;
            // The file name is taken only when a doc file reference exists and its name is
            // non-empty; otherwise heightModelFileName stays null.
            Alrinor.Sprout.Data.LandXml.V12.DocFileRef geoidHeightModelFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef) GetDocFileRef(geoidType);
            if (geoidHeightModelFileRef != null && !IsNullOrEmptyString(GetDocFileName(geoidHeightModelFileRef)))
            {
                heightModelFileName = (string) GetDocFileName(geoidHeightModelFileRef);
            }
            var geoidModel = new Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel();
            SetGeoidModelName(geoidModel, GetGeoidModelName(geoidType));
            SetCoordinateSystemKind(geoidModel, ToCoordinateSystemKind(GetCoordinateSystemKindValue(geoidType)));
            SetGeodeticDatumKind(geoidModel, ToGeodeticDatumKind(GetGeodeticDatumKindValue(geoidType)));
            // An empty name is stored as null, so the model never holds an empty file name.
            SetGeoidFileName(geoidModel, !IsNullOrEmptyString(heightModelFileName) ? heightModelFileName : null);
            return geoidModel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Alrinor.Sprout.Dom.CoordinateSystems.CscsModel CreateCscsModel(object cscsModel)
        {
            // Follows the same rules as CreateGeoidModel: null input throws, and the deviation
            // model file name is kept only when the reference exists and its name is non-empty.
            if (cscsModel == null)
            {
                throw new ArgumentNullException(FeatureFlags.FeatureFlags.y2mcHA7bmKp(14894));
            }
            string deviationModelFileName = null;
            Alrinor.Sprout.Data.LandXml.V12.DocFileRef deviationModelRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef) hjHc2pgepDyIgmu6kIt(cscsModel);
            if (deviationModelRef != null && !IsNullOrEmptyString(GetDocFileName(deviationModelRef)))
            {
                deviationModelFileName = (string) GetDocFileName(deviationModelRef);
            }
            var result = new Alrinor.Sprout.Dom.CoordinateSystems.CscsModel();
            SetCscsModelName(result, GetCscsModelName(cscsModel));
            SetCscsModelKind(result, ToCscsModelKind(GetCscsModelKindValue(cscsModel)));
            // An empty or missing deviation file name is stored as null.
            SetCscsFileName(result, !IsNullOrEmptyString(deviationModelFileName) ? deviationModelFileName : null);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo CreateRtkRoverInfo(object rtkDataProvider)
        {
            // No null check is made here; rtkDataProvider is passed straight to the Has and Get
            // helpers.
            var rtkRover = new Alrinor.Sprout.Dom.Gnss.GNSSRtkRoverInfo();
            // Each optional count and the data format are copied only when the matching Has check
            // is true. Otherwise the field keeps whatever value a new GNSSRtkRoverInfo starts
            // with.
            if (HasNumRtkPositionUsed(rtkDataProvider))
            {
                SetPositionCount(rtkRover, GetNumRtkPositionUsed(rtkDataProvider));
            }
            if (HasNumRefStationUsed(rtkDataProvider))
            {
                SetReferenceStationCount(rtkRover, GetNumRefStationUsed(rtkDataProvider));
            }
            if (HasDataFormat(rtkDataProvider))
            {
                SetDataFormat(rtkRover, ToRtkDataFormat2(GetDataFormat(rtkDataProvider)));
            }
            // The network is copied with no Has check, unlike the fields above.
            SetNetwork(rtkRover, GetNetwork(rtkDataProvider));
            return rtkRover;
        }
    }
}
