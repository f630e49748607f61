/*
 * Turns a parsed LandXML document into survey domain objects and writes them to a persistence
 * catalog. The static converters map LandXML enumeration values onto the domain's EDM,
 * free-station and line-style values. Each converter falls back to a neutral value when it meets
 * an unlisted input. Import resolves coordinate definitions and transformations first, then opens
 * one import unit. Inside it, the unit fills and writes each data group that the options select.
 * ImportTransformationSets reuses the same coordinate preparation to append a transformation set
 * to a caller-owned list, skipping one the list already holds. The private factories build
 * projection, geoid, CSCS and RTK rover objects from untyped source nodes through accessor
 * helpers.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Persistence;

namespace LandXmlImport
{
  internal sealed partial class LandXmlImportBuilder : ImportBase.AccessorBase
  {
    #region Conversion Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Alrinor.Sprout.Dom.Tps.EDMMode
      ConvertEdmMode2(
        Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode edmMode)
    {
      // Each listed LandXML EDM mode maps to one domain mode, mostly a renamed value (standard
      // becomes Normal, averaging becomes Average). Any other input returns Unknown instead of
      // throwing.
      switch (edmMode)
      {
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.standard:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Normal;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.fast:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Fast;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.tracking:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Tracking;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.rapidtracking:
          return Alrinor.Sprout.Dom.Tps.EDMMode.RapidTrack;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.averaging:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Average;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.syncrotrack:
          return Alrinor.Sprout.Dom.Tps.EDMMode.SynchroTrack;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode.precise:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Precise;
        default:
          return Alrinor.Sprout.Dom.Tps.EDMMode.Unknown;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Alrinor.Sprout.Dom.Tps.EDMKind
      ConvertEdmKind(
        Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType edmType)
    {
      // Both the explicit unknown value and any unlisted value produce EDMKind.Unknown, so the
      // caller cannot tell them apart afterwards.
      switch (edmType)
      {
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType.reflectorless:
          return Alrinor.Sprout.Dom.Tps.EDMKind.Reflectorless;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType.reflector:
          return Alrinor.Sprout.Dom.Tps.EDMKind.Reflector;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType.longRange:
          return Alrinor.Sprout.Dom.Tps.EDMKind.LongRange;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType.unknown:
          return Alrinor.Sprout.Dom.Tps.EDMKind.Unknown;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType.none:
          return Alrinor.Sprout.Dom.Tps.EDMKind.None;
        default:
          return Alrinor.Sprout.Dom.Tps.EDMKind.Unknown;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static FreeStationTargetUsage
      ConvertTargetUsage(
        Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind useKind)
    {
      // The dimension of the use kind picks what the target contributes to a free station: 1d
      // gives height only, 2d gives horizontal only and 3d gives both. none and any unlisted value
      // give None.
      switch (useKind)
      {
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind.Item1d:
          return FreeStationTargetUsage.OnlyHeight;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind.Item2d:
          return FreeStationTargetUsage.OnlyHorizontal;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind.Item3d:
          return FreeStationTargetUsage.HorizontalAndHeight;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind.none:
          return FreeStationTargetUsage.None;
        default:
          return FreeStationTargetUsage.None;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind
      ConvertHeightWeightingKind(
        Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod)
    {
      // The default branch returns the same kind as the first case, so an unrecognised method is
      // treated like Item1Distance.
      switch (helmertHgtMethod)
      {
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance:
          return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.GyroTiltAngles;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2:
          return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.Distance;
        default:
          return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.GyroTiltAngles;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static FreeStationSolutionKind
      ConvertSolutionKind(
        Alrinor.Sprout.Data.LandXml.HeXml.V11.ResectionType method)
    {
      // Least-squares and any unlisted resection type both give the Default solution; only Robust
      // gives a different result.
      switch (method)
      {
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.ResectionType.LeastSqare:
          return FreeStationSolutionKind.Default;
        case Alrinor.Sprout.Data.LandXml.HeXml.V11.ResectionType.Robust:
          return FreeStationSolutionKind.Robust;
        default:
          return FreeStationSolutionKind.Default;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int
      GetLineStylePattern(
        LineStyleType styleType)
    {
      // Returns an integer line pattern for each style. Solid and any unlisted style both give 0,
      // so callers cannot tell an unknown style from a solid line.
      switch (styleType)
      {
        case LineStyleType.Solid:
          return 0;
        case LineStyleType.Dash:
          return 61680;
        case LineStyleType.Dot:
          return 43690;
        case LineStyleType.DashDot:
          return 62194;
        case LineStyleType.DashDotDot:
          return 64250;
        default:
          return 0;
      }
    }

    #endregion

    #region Public Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void
      Import(IPersistenceCatalog catalog,
      LandXmlImportOptions options)
    {
      // A null options argument is replaced by default options. Every later Get... check reads
      // this stored Options value, not the parameter.
      Options = options ?? new LandXmlImportOptions();
      // Coordinate system definitions are found, created and resolved into transformations before
      // the import unit opens. PutCoordinateSystem inside the unit therefore has a complete system
      // to write.
      MissingCoordinateSysDefinitions();
      MissingCoordinateSystemDefinitionsCreation();

      ResolveTransformations();

      using (var unit = this.BeginImport(catalog))
      {
        PrepareImport();
        // Each block below runs only when its option, or the import-all option, is set. The blocks
        // run in a fixed order inside one unit.
        if (GetImportAllData(Options) || GetPointsLinesAreas(Options) || GetTpsData(Options))
        {
          this.PutCoordinateSystem(unit);
        }
        // Points are processed whenever technical points exist, whatever the options say. Later
        // blocks can then refer to them, but they are only written by PutPoints near the end.
        if (TechnicalPoints != null && TechnicalPoints.Any())
        {
          ProcessLandXmlPoints();
        }
        if (GetImportAllData(Options) || GetTpsData(Options))
        {
          PrepareTpsData();
          // Surveys are imported only when measurements exist. PutTpsData still runs in either
          // case, so the prepared TPS data is written even without measurements.
          if (Measurements != null && Measurements.Any())
          {
            ImportSurveys();
          }
          PutTpsData(unit);
        }
        if (GetImportAllData(Options) || GetPointsLinesAreas(Options))
        {
          ImportLines();
          // Plan features are built only when lines were imported, and parcel area codes are
          // applied only when areas were imported. Both steps run before WriteLines and
          // WriteAreas, so the written data includes them.
          if (Lines != null && Lines.Any())
          {
            ImportPlanFeatures();
          }
          ImportAreas();
          if (Areas != null && Areas.Any())
          {
            ApplyParcelAreaCodes();
          }
          WriteLines(unit);
          WriteAreas(unit);
        }
        if (GetImportAllData(Options) || GetSurfaces(Options))
        {
          WriteSurfaces(unit);
        }
        if (GetImportAllData(Options) || GetTpsData(Options))
        {
          this.PutCodeLookupTable(unit);
        }
        // Images are written only for a full import; no narrower option selects them.
        if (GetImportAllData(Options))
        {
          this.PutImages(unit);
        }
        if (GetImportAllData(Options) || GetGnssData(Options))
        {
          // GNSS data is imported, then GPS setups are applied to it, then it is written.
          // PutGnssData relies on this order to write the applied setups.
          ImportGnssData();
          ApplyGpsSetups();
          PutGnssData(unit);
        }
        if (GetImportAllData(Options) || GetPointsLinesAreas(Options))
        {
          // Points are written after the TPS, line, area and GNSS steps that ran before them.
          this.PutPoints(unit);
        }
        // Runs for every import, whatever the options, so changes to existing entities are written
        // before the unit is disposed.
        this.PutModifiedExistingEntities(unit);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void
      ImportTransformationSets(
        IList<ITransformationSet> transfSets,
        IPersistenceCatalog catalog)
    {
      MissingCoordinateSysDefinitions();
      MissingCoordinateSystemDefinitionsCreation();
      ResolveTransformations();
      // A set is added only when three things hold: it exists, it has parameters, and the list
      // holds no set judged equal by IsSameTransformationSet. A duplicate therefore writes no
      // models and leaves the list unchanged.
      if (TransformationSet != null && PositionKindReader.TransformationSetChecks.HasParameters(TransformationSet) && !transfSets.Any(IsSameTransformationSet))
      {
        // The CSCS and geoid models go into their own read-write unit, which closes before the set
        // is added to the list.
        using (var unit = catalog.BeginReadWrite())
        {
          PutCSCSModel(unit);
          PutGeoidModel(unit);
        }

        // An existing data source on the set is kept. Only a missing one is filled from this
        // builder's DataSource.
        if (TransformationSet.DataSource == null)
        {
          TransformationSet.DataSource = DataSource;
        }

        transfSets.Add(TransformationSet);
      }
    }

    #endregion

    #region Utilities Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IProjectionParam CreateUtmProjection(
      object projection)
    {
      // A null projection node gives null rather than an empty UTM projection. Otherwise the
      // hemisphere is converted and the zone number is parsed with the invariant culture, so the
      // result does not depend on the machine's locale.
      if (projection != null)
      {
        var prj = new Utm();
        SetHemisphere(prj, ToHemisphere(GetHemisphere(projection)));
        SetZoneNumber(prj, ParseInt(GetZoneNumber(projection), GetInvariantCulture()));
        return prj;
      }
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IProjectionParam CreateCustomProjection(
      object projection)
    {
      // A null node gives null; otherwise only the projection kind is copied onto the new
      // Customized projection.
      if (projection != null)
      {
        var prj = new Customized();
        SetProjectionKind(prj, ToCustomizedProjectionKind(GetCustomizedProjectionKind(projection)));
        return prj;
      }
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static GeoidModel
      CreateGeoidModel(
        object geoidModel)
    {
      // Unlike the projection factories, a missing node is an error here and throws
      // ArgumentNullException.
      if (geoidModel == null)
      {
        throw new ArgumentNullException(FeatureFlags.FeatureFlags.GetString(14856));
      }

      string fileName = null;
      var fileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)GetDocFileRef(geoidModel);

      // The file name is taken only from a document file reference with a non-empty source name.
      // Without one, the model's file name stays null rather than empty.
      if (fileRef != null)
      {
        if (!IsNullOrEmptyString(GetSourceFileName(fileRef)))
        {
          fileName = (string)GetSourceFileName(fileRef);
        }
      }

      var model = new GeoidModel();
      SetGeoidModelName(model, GetGeoidModelName(geoidModel));
      SetGeoidCoordinateSystem(model, ConvertCoordinateKind(GetGeoidCoordinateKind(geoidModel)));
      SetGeoidGeodeticDatum(model, ConvertGeodeticDatumKind(GetGeoidDatumKind(geoidModel)));
      SetGeoidFileName(model, !IsNullOrEmptyString(fileName) ? fileName : null);
      return model;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static CscsModel
      CreateCscsModel(
        object cscsModel)
    {
      // A null node throws, as in CreateGeoidModel. The file name is resolved in the same way,
      // from the CS model's document file reference.
      if (cscsModel == null)
      {
        throw new ArgumentNullException(FeatureFlags.FeatureFlags.GetString(14894));
      }

      string fileName = null;
      var fileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)GetCsModelDocFileRef(cscsModel);

      if (fileRef != null)
      {
        if (!IsNullOrEmptyString(GetSourceFileName(fileRef)))
        {
          fileName = (string)GetSourceFileName(fileRef);
        }
      }

      var model = new CscsModel();
      SetCsModelName(model, GetCsModelName(cscsModel));
      SetCsModelKind(model, ConvertCsModelKind(GetCsModelKind(cscsModel)));
      SetCsModelFileName(model, !IsNullOrEmptyString(fileName) ? fileName : null);
      return model;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IGNSSRtkRoverInfo CreateGnssRtkRoverInfo(
      object gpsInfo)
    {
      // The used-position count, reference-station count and data format are copied only when the
      // source reports them, so absent values keep the new object's defaults. The network is
      // always copied.
      var roverInfo = new GNSSRtkRoverInfo();
      if (HasRtkPositionUsedCount(gpsInfo))
      {
        SetRtkPositionCount(roverInfo, GetRtkPositionUsedCount(gpsInfo));
      }
      if (HasReferenceStationUsedCount(gpsInfo))
      {
        SetReferenceStationCount(roverInfo, GetReferenceStationUsedCount(gpsInfo));
      }
      if (HasRtkDataFormat(gpsInfo))
      {
        SetRtkDataFormat(roverInfo, ConvertRtkDataFormat(GetRtkDataFormatKind(gpsInfo)));
      }

      SetRtkRoverNetwork(roverInfo, GetRtkRoverNetwork(gpsInfo));
      return roverInfo;
    }

    #endregion
  }
}
