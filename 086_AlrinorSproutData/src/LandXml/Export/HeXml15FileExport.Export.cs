namespace Alrinor.Sprout.Data.LandXml.Export
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Design;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using Alrinor.Sprout.Data.LandXml.HeXml.V15;
  using Alrinor.Sprout.Data.LandXml.V12;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Dom.Data;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Workspace;

  #endregion

  /// <summary>
  /// Export functionality for HeXML 1.5 files.
  /// </summary>
  internal sealed partial class HeXml15FileExport : LandXml12FileExport
  {
    #region Public Methods

    /// <summary>
    /// Returns a value indicating whether the export was successful.
    /// </summary>
    /// <param name="context">the <see cref="DataContext"/></param>
    /// <returns>A value indicating whether the export was successful.</returns>
    public override bool Export(DataContext context)
    {
      if (context == null)
      {
        throw new ArgumentNullException(nameof(context));
      }

      DataContext = context;

      QueryCache = context.QueryCache;

      LandXmlItems.Add(this.CreateUnits(context));

#if OTHER_DOMAIN_VERSION // DataContext.GetCommand, ICodeListProvider
      LandXmlItems.Add(context.GetCommand<ICodeListProvider>());
#endif

      Options = this.DataContext.Options as LandXmlExportOptions
                ?? new LandXmlExportOptions();

      ICatalogOperationUnit catalogOperationUnit = BeginExport(context.Catalog);
      try
      {
        var coordinateSystem = CreateCoordinateSystem(catalogOperationUnit);
        LandXmlItems.Add(coordinateSystem);
        // This runs after the standard coordinate system has been added, while the catalog unit is
        // still open, because it reads from the same catalog operation unit.
        AddHexagonCoordinateSystem(catalogOperationUnit);
        // A null result keeps the previous assignedImages value, so features that are exported
        // later still find their image assignments.
        var imagesPerFeature = CreateImages(catalogOperationUnit);
        if (imagesPerFeature != null)
        {
          assignedImages = imagesPerFeature;
        }

        var points = CreatePoints().ToList();
        if (points.Any())
        {
          LandXmlItems.AddRange(points);
        }

        // Lines are materialised before alignments are created. The PlanFeatures element must be
        // added to LandXmlItems ahead of the Alignments entries so the schema order holds.
        var lines = CreateLines().ToArray();

        // In a Land XML file, the Lines element must appear before Alignments
        if (lines.Any())
        {
          LandXmlItems.Add(new PlanFeatures { PlanFeature = lines });
        }

        var areas = CreateAreas().ToArray();
        if (areas.Any())
        {
          LandXmlItems.Add(new Parcels { Parcel = areas });
        }

        // The false argument is passed as the method's first parameter; its meaning is defined by
        // the base export, not here.
        var alignments = CreateLandXmlAlignments(false);
        if (alignments.Count > 0)
        {
          LandXmlItems.AddRange(alignments);
        }

        CreateSurfaces(catalogOperationUnit);

        if (ProcessedSurfaces.Count > 0)
        {
          LandXmlItems.Add(
            new Surfaces { Surface = ProcessedSurfaces.Values.ToArray() });
        }

        // The Hexagon plan feature, parcel and point lists are filled as side effects of the
        // Create calls above. They are only copied into the raw extension after those calls have
        // run.
        if (this.hexagonXmlPlanFeatures.Any())
        {
          this.rawHexagonLandXml.PlanFeature = this.hexagonXmlPlanFeatures.ToArray();
        }

        // hexagon parcel
        if (this.hexagonXmlParcels.Any())
        {
          this.rawHexagonLandXml.Parcel = this.hexagonXmlParcels.ToArray();
        }

        var hexagonXmlAlignments = CreateHexagonXmlAlignments();
        if (hexagonXmlAlignments.Any())
        {
          this.rawHexagonLandXml.Alignments = hexagonXmlAlignments.ToArray();
        }

        var surveys = CreateTpsSurveys(catalogOperationUnit).ToList();
        if (surveys.Any())
        {
          LandXmlItems.AddRange(surveys);
        }

        var gnssSurveys = CreateGnssSurveys().ToList();
        if (gnssSurveys.Any())
        {
          LandXmlItems.AddRange(gnssSurveys);

          // Hexagon GNSS surveys are only built when at least one standard GNSS survey exists.
          this.CreateGNSSHexagonLandXMLSurveys();
        }

        // Hexagon stakeout
        if (this.hexagonXmlSurveys.Any())
        {
          this.rawHexagonLandXml.Survey = this.hexagonXmlSurveys.ToArray();
        }

        var applicationTraverses = CreateHexagonTraverseApplicationResults(context).ToList();
        if (applicationTraverses.Any())
        {
          // The ApplicationResults container is created first because ApplicationTraverse is set
          // on it in the next statement. If no traverse results exist, the container is never
          // created here.
          this.CreateHexagonApplicationResults();

          this.rawHexagonLandXml.ApplicationResults.ApplicationTraverse = applicationTraverses.ToArray();
        }

        // Scans are only exported when the scans collection already holds entries at this point.
        if (this.scans.Any())
        {
          CreateScans(catalogOperationUnit);
        }

#if OTHER_DOMAIN_VERSION // CS1501
        var hexagonCodeList = this.CreateHexagonCodeList();
#endif

#if OTHER_DOMAIN_VERSION // hexagonCodeList (guarded above)
        if (hexagonCodeList != null)
        {
          this.rawHexagonLandXml.Codelist = new HexagonLandXMLCodelist[] { hexagonCodeList };
        }
#endif

#if OTHER_DOMAIN_VERSION // HeXml15FileExport.CreateHexagonFreeCodes
        var freeCodes = this.CreateHexagonFreeCodes();
#endif

#if OTHER_DOMAIN_VERSION // freeCodes (guarded above)
        if (freeCodes != null)
        {
          this.rawHexagonLandXml.FreeCodes = freeCodes.ToArray();
        }
#endif

        if (this.hexagonXmlPoints.Any())
        {
          this.rawHexagonLandXml.Point = this.hexagonXmlPoints.ToArray();
        }

        // This runs last inside the try block because it still needs the open catalog operation
        // unit.
        CreateHexagonStakeoutApplicationResults(catalogOperationUnit);

        LandXmlItems.Add(this.rawHexagonLandXml);
      }
      finally
      {
        // BeginExport may return null, so the unit is only disposed when one was opened. Disposal
        // also happens when an exception is thrown.
        if (catalogOperationUnit != null)
        {
          catalogOperationUnit.Dispose();
        }
      }

      // Items are written in the order they were added. The standard LandXML elements therefore
      // come first, and the raw Hexagon extension element comes last.
      RawLandXml.Items = LandXmlItems.ToArray();

      // The result is true whenever any item was added. Units, the code list provider and the raw
      // Hexagon element are always added on success, so a completed run returns true even when it
      // has no points.
      return LandXmlItems.Count > 0;
    }

    private static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(
      object coordinateReferenceSystem)
    {
      // A null reference system yields no coordinates element instead of an exception. Any
      // non-null value that is not a CoordinateReferenceSystem throws InvalidCastException.
      if (coordinateReferenceSystem == null)
      {
        return null;
      }

      var crs = (CoordinateReferenceSystem)coordinateReferenceSystem;

      var coordinateTypeCoordinates = new CoordinateTypeCoordinates
                                                 {
                                                   type =
                                                     ToCoordSysKind(
                                                       crs.CoordinateSystem),
#if OTHER_DOMAIN_VERSION // CS0428
                                                   epsg = crs.Id,
#endif
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.OriginalString
                                                   crsName = crs.OriginalString
#endif
                                                 };
      return coordinateTypeCoordinates;
    }

    /// <summary>
    /// The argument must implement IPointInfo; otherwise the cast throws InvalidCastException. All
    /// four annotations are copied as they are, including null values.
    /// </summary>
    private static HexagonLandXMLPointAnnotations CreatePointAnnotations(object pointInfo)
    {
      var hexagonPointAnnotations = new HexagonLandXMLPointAnnotations
                                                   {
                                                     annotation1 =
                                                       ((IPointInfo)pointInfo).Annotation1,
                                                     annotation2 =
                                                       ((IPointInfo)pointInfo).Annotation2,
                                                     annotation3 =
                                                       ((IPointInfo)pointInfo).Annotation3,
                                                     annotation4 =
                                                       ((IPointInfo)pointInfo).Annotation4
                                                   };
      return hexagonPointAnnotations;
    }

    private static CoordinateKindType ToCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
    {
      switch (coordinateSystemKind)
      {
        case CoordinateSystemKind.Cartesian:
          return CoordinateKindType.cartesian;

        case CoordinateSystemKind.Ellipsoidal:
          return CoordinateKindType.ellipsoidal;

        case CoordinateSystemKind.Grid:
          return CoordinateKindType.grid;

        case CoordinateSystemKind.Vertical:
          return CoordinateKindType.vertical;

        // Any kind outside the four mapped values is logged and then rejected with
        // ArgumentOutOfRangeException.
        default:
          Logger.Warn("Corresponding LandXML.CoordinateKindType not found for '{coordinateSystemKind}'", coordinateSystemKind);
          throw new ArgumentOutOfRangeException(nameof(coordinateSystemKind));
      }
    }

    private static CoordSysKind ToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
    {
      switch (coordinateSystemKind)
      {
        case CoordinateSystemKind.Cartesian:
          return CoordSysKind.Cartesian;

        case CoordinateSystemKind.Ellipsoidal:
          return CoordSysKind.Ellipsoidal;

        case CoordinateSystemKind.Grid:
          return CoordSysKind.Grid;

        case CoordinateSystemKind.Vertical:
          return CoordSysKind.Vertical;
      }

      Logger.Warn("Corresponding LandXML.CoordinateKindType not found for '{coordinateSystemKind}'", coordinateSystemKind);

      throw new ArgumentOutOfRangeException(nameof(coordinateSystemKind));
    }

    /// <summary>
    /// Only WGS84 and Local are mapped. Any other datum kind is logged and rejected with
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static HeXml.V15.GeodeticDatumKind ToGeodeticDatumKind(Dom.GeodeticDatumKind geodeticDatumKind)
    {
      if (geodeticDatumKind == Dom.GeodeticDatumKind.WGS84)
      {
        return HeXml.V15.GeodeticDatumKind.WGS84;
      }

      if (geodeticDatumKind == Dom.GeodeticDatumKind.Local)
      {
        return HeXml.V15.GeodeticDatumKind.Local;
      }

      Logger.Warn("Corresponding LandXML.CoordinateKindType not found for '{coordinateSystemKind}'", geodeticDatumKind);

      throw new ArgumentOutOfRangeException(nameof(geodeticDatumKind));
    }

    private static GeodeticDatumKindType ToGeodeticDatumKindType(
      Dom.GeodeticDatumKind geodeticDatumKind)
    {
      switch (geodeticDatumKind)
      {
        case Dom.GeodeticDatumKind.WGS84:
          return GeodeticDatumKindType.WGS84;

        case Dom.GeodeticDatumKind.Local:
          return GeodeticDatumKindType.Local;
      }

      Logger.Warn("Corresponding LandXML.CoordinateKindType not found for '{coordinateSystemKind}'", geodeticDatumKind);

      throw new ArgumentOutOfRangeException(nameof(geodeticDatumKind));
    }

    /// <summary>
    /// Unlike the other converters, an unknown height kind never throws. It falls back to
    /// undefined, the same result as HeightKind.Undefined.
    /// </summary>
    private static HeightKindType ToHeightKindType(HeightKind heightKind)
    {
      switch (heightKind)
      {
        case HeightKind.Undefined:
          return HeightKindType.undefined;

        case HeightKind.Ellipsoidal:
          return HeightKindType.ellipsoidal;

        case HeightKind.Orthometric:
          return HeightKindType.orthometric;

      default:
        return HeightKindType.undefined;
      }
    }

    #endregion
  }
}
