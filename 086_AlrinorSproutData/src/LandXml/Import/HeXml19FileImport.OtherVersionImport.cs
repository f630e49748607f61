/*
 * Converts survey data in both directions between the Hexagon LandXML 1.9 object model and the
 * program's data context. On import, the public Import reads the first LandXML item, the private
 * Import copies header fields onto that item, and the Process helpers fill base.Context with data
 * sources, transformation sets, TPS settings, level corrections, images, scans and scanner setups
 * before the catalog unit is flushed. On export, CreateHexagonLandXml walks a DataContext and uses
 * the Create helpers to build a HexagonLandXML tree for serialization. Both directions share
 * Context, and each import step depends on what earlier steps have already placed there.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
  using System;
  using JetBrains.Annotations;
  using System.Collections.Generic;
  using System.Linq;
  using System.IO;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Level;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Data.LandXml.HeXml;
  using Alrinor.Sprout.Data.LandXml.HeXml.V19;
  using System.Xml;

  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
    #region PROCESS STUFF
    /// <summary>
    /// Copies only non-empty format and version strings, so a null or empty attribute leaves the
    /// new DataSource's own default in place. The version string is turned into a VersionInfo
    /// through its constructor. CreateHexagonDataSource below does the reverse mapping for export.
    /// </summary>
    [NotNull, Pure]
    private static DataSource ProcessDataSource(
      [NotNull] HexagonLandXMLDataSource hexagonDataSource)
    {
      DataSource dataSource = new DataSource();
      if (!string.IsNullOrEmpty(hexagonDataSource.dataFormat))
        dataSource.DataFormat = hexagonDataSource.dataFormat;

      if (!string.IsNullOrEmpty(hexagonDataSource.version))
        dataSource.Version = new VersionInfo(hexagonDataSource.version);

      return dataSource;
    }
    #endregion

    #region UNPROCESS STUFF
    /// <summary>
    /// Reverse of ProcessDataSource for export. An empty DataFormat or a null Version leaves the
    /// matching attribute unset on the new element. The version is written back in VersionInfo's
    /// ToString form, so a round trip keeps whatever text that form produces.
    /// </summary>
    [NotNull, Pure]
    private static HexagonLandXMLDataSource CreateHexagonDataSource(
      [NotNull] DataSource dataSource)
    {
      HexagonLandXMLDataSource hexagonDataSource = new HexagonLandXMLDataSource();
      if (!string.IsNullOrEmpty(dataSource.DataFormat))
        hexagonDataSource.dataFormat = dataSource.DataFormat;

      if (dataSource.Version != null)
        hexagonDataSource.version = dataSource.Version.ToString();

      return hexagonDataSource;
    }
    #endregion

    #region FILE-BASED
    /// <summary>
    /// Imports all relevant data from the specified LandXml file into the specified <paramref name="catalogOperationUnit"/>.
    /// The import ignores elements that are not 'LandXml' compatible.
    /// </summary>
    /// <param name="dataContext">The data context.</param>
    /// <param name="tilingStrategy">The tiling strategy.</param>
    /// <param name="catalogOperationUnit">The repository full of catalog managers.</param>
    public override void Import(
      DataContext dataContext,
      TilingStrategy tilingStrategy,
      ICatalogOperationUnit catalogOperationUnit)
    {
      // Only the first entry of dataContext.LandXml.Items is read. It serves both as the source
      // for the Hexagon object model and as the target whose header fields the private Import
      // overload fills.
      HexagonLandXML hexagonLandXml =
        HexagonLandXMLCreator.Create(dataContext.LandXml.Items[0]);

      this.Import(dataContext.LandXml.Items[0], hexagonLandXml);
      // Flush runs only after every Process step has finished, so the catalog managers receive the
      // whole import at once. An exception thrown during Import skips the flush.
      catalogOperationUnit.Flush();
    }
    #endregion

    #region PROCESS
    #region UTILITY: SHARED
    /// <summary>
    /// Imports from the specified hexagonLandXml file.
    /// </summary>
    /// <param name="landXml">The land XML file.</param>
    /// <param name="hexagonLandXml">The land XML.</param>
    private void Import(LandXmlFile landXml, HexagonLandXML hexagonLandXml)
    {
      // Fails before any field is read, so the rest of the method can dereference hexagonLandXml
      // freely.
      Verify.IsNotNull(hexagonLandXml, "LandXml element null on file import");

      // The application name prefers the license's exportedBy and falls back to the root source
      // attribute when there is no license element. The version has no such fallback and becomes
      // null when there is no license.
      String exportApplicationName = hexagonLandXml.license != null
          ? hexagonLandXml.license.exportedBy
          : hexagonLandXml.source;

      String exportedByVersion = hexagonLandXml.license != null
          ? hexagonLandXml.license.version
          : null;

      // Only the first project description is kept. Project.Desc must be non-null here because its
      // Length is read directly.
      if (hexagonLandXml.Project != null &&
        hexagonLandXml.Project.Desc.Length != 0)
      {
        landXml.Description = hexagonLandXml.Project.Desc[0];
      }

      // The computed name is used only when the root source attribute exists. For example, with
      // license.exportedBy set but source null, the fixed default name is stored, not exportedBy.
      // With source set and no license, source itself is stored.
      if (hexagonLandXml.source != null)
      {
        landXml.ExportApplicationName = exportApplicationName;
      }
      else
      {
        landXml.ExportApplicationName = "AlrinorHx";
      }

      landXml.ExportApplicationVersion = exportedByVersion;

      landXml.Code = hexagonLandXml.code;
      // Unit conversion goes through the LandXmlFileImport helpers, so this format uses the same
      // unit mapping as the plain LandXML import.
      landXml.AngularUnit = LandXmlFileImport.ProcessAngularUnit(
        hexagonLandXml.angularUnit);
      landXml.LinearUnit = LandXmlFileImport.ProcessLinearUnit(
        hexagonLandXml.linearUnit);

      if (!string.IsNullOrEmpty(hexagonLandXml.languageNameID))
        landXml.LanguageNameId = hexagonLandXml.languageNameID;

      // At most one DataSource is added per file. The steps below run in a fixed order: quality
      // flags, coordinate systems, survey, scan setups, application results. ProcessSurvey
      // therefore runs before ProcessScanSetups, and its scan-to-setup lookup sees only setups
      // that are already in Context.ScannerSetups at that moment.
      if (hexagonLandXml.DataSource != null)
        base.Context.DataSources.Add(ProcessDataSource(hexagonLandXml.DataSource));

      // import quality
      this.ProcessQualityFlags(hexagonLandXml.CoordinateQualities);

      // import coordinate systems
      if (hexagonLandXml.CoordinateSystem != null)
        this.ProcessCoordinateSystems(hexagonLandXml.CoordinateSystem);

      // import observational relevant container
      if (hexagonLandXml.Survey != null)
        this.ProcessSurvey(hexagonLandXml.Survey);

      // import pointcloud relevant container
      if (hexagonLandXml.TSScanSetup != null)
        this.ProcessScanSetups(hexagonLandXml.TSScanSetup);

      // import application results
      if (hexagonLandXml.ApplicationResults != null)
        ProcessApplicationResults(hexagonLandXml.ApplicationResults);
    }
    #endregion

    #region UTILITY: CRS/TRANSFORMATIONS
    /// <summary>
    /// Processes the specified hexagon land XML CRS.
    /// </summary>
    /// <param name="coordinateSystems">The coordinate systems.</param>
    private void ProcessCoordinateSystems(
      [NotNull] HexagonLandXMLCoordinateSystem[] coordinateSystems)
    {
      // Each array entry becomes its own TransformationSet, added in array order. A null entry is
      // skipped inside ProcessCoordinateSystem.
      int numOfTransformationSets = coordinateSystems.Length;
      for (int tsIndex = 0; tsIndex < numOfTransformationSets; ++tsIndex)
      {
        this.ProcessCoordinateSystem(coordinateSystems[tsIndex]);
      }
    }

    /// <summary>
    /// Processes the specified hexagon land XML CRS.
    /// </summary>
    /// <param name="hexagonCoordinateSystem">The coordinate system.</param>
    private void ProcessCoordinateSystem(
      [NotNull] HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
    {
      // A null entry adds nothing to Context.TransformationSets and does not stop the loop in
      // ProcessCoordinateSystems.
      if (hexagonCoordinateSystem == null)
        return;


      TransformationSet transformationSet = new TransformationSet();
      transformationSet.Name = hexagonCoordinateSystem.name;

      // Only the affine and planar residual kinds map to set kinds, each to its
      // exponential-approximation variant. Any other value is reported through Verify.Fail. Export
      // writes both AffinePlanarExponentialApproxSimulation and AffinePlanarGeneric as affine, so
      // a Generic set comes back from a round trip as the exponential variant.
      switch (hexagonCoordinateSystem.residualDistributionKind)
      {
        case ResidualDistrKindType.affine:
          transformationSet.TransformationSetKind =
            TransformationSetKind.AffinePlanarExponentialApproxSimulation;
          break;
        case ResidualDistrKindType.planar:
          transformationSet.TransformationSetKind =
            TransformationSetKind.PlanarPlanarExponentialApproxSimulation;
          break;
        default:
          Verify.Fail(
            "Residual distribution kind %1 of Alrinor.Sprout.Data.LandXml.HeXml." +
            "V19.HexagonLandXMLCoordinateSystem.residualDistributionKind unexpected.",
            hexagonCoordinateSystem.residualDistributionKind.ToString());
          break;
      }

      transformationSet.Ellipsoid =
        CreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
      // The datum name is taken from the element's name attribute. It is set on the object
      // CreateHelmert3D returns, after that call, so DatumTransformation must be non-null at this
      // point.
      transformationSet.DatumTransformation =
        CreateHelmert3D(hexagonCoordinateSystem.DatumTransformation);
      transformationSet.DatumTransformation.Name = hexagonCoordinateSystem
        .DatumTransformation.name;

      // Only index 0 of ProjectedTransformation, of its Approx1DTransformation array and of its
      // Helmert2DTransformation array is read. Extra entries are ignored, and an empty array
      // throws IndexOutOfRangeException. CreateOnestep combines the height parameters, the 2D
      // Helmert element and the transverse Mercator projection into one projected transformation.
      transformationSet.ProjectedTransformation = CreateOnestep(
        CreateTransformationParam(
          hexagonCoordinateSystem
            .ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0]),
        hexagonCoordinateSystem
          .ProjectedTransformation[0].Hybrid3DTransformation
            .Helmert2DTransformation[0],
          CreateTransverseMercator(
            hexagonCoordinateSystem
              .ProjectedTransformation[0].Projection.TransverseMercatorProjection));

      // The name is read from the same first ProjectedTransformation entry that supplied the parts
      // above.
      transformationSet.ProjectedTransformation.Name = hexagonCoordinateSystem
        .ProjectedTransformation[0].name;

      transformationSet.GeoidModel =
        CreateGeoidModel(hexagonCoordinateSystem.GeoidModel);

      transformationSet.CscsModel =
        this.CreateCscsModel(hexagonCoordinateSystem.CsCsModel);

      // The set is registered only after all its parts are built, so an exception above leaves
      // Context.TransformationSets without a half-filled entry for this element.
      Context.TransformationSets.Add(transformationSet);
    }
    #endregion

    #region UTILITY: SURVEY
    /// <summary>
    /// Processes the specified hexagon land XML survey.
    /// </summary>
    /// <param name="hexagonSurvey">The survey.</param>
    private void ProcessSurvey(
      [NotNull] HexagonLandXMLSurvey hexagonSurvey)
    {
      // The instrument details id is copied only when present; otherwise Context.TPSSettings keeps
      // its current value. Export reads this same value in CreatmiviLor to decide whether to write
      // a TPSCalibration element.
      if (hexagonSurvey.TPSCalibration != null &&
        hexagonSurvey.TPSCalibration.instrumentDetailsID != null)
      {
        this.Context.TPSSettings.InstrumentDetailsId =
          hexagonSurvey.TPSCalibration.instrumentDetailsID;
      }

      // import motherpoints
      if (hexagonSurvey.InstrumentSetup != null &&
        hexagonSurvey.InstrumentSetup.RawObservation != null &&
        hexagonSurvey.InstrumentSetup.RawObservation.Length > 0)
      {
        // Raw observations of the instrument setup take precedence, and level setups are processed
        // only when there are no raw observations. A survey holding both therefore imports its
        // mother points from the raw observations alone.
        this.ProcessMotherPointsAndSetups(
          hexagonSurvey.InstrumentSetup.RawObservation);
      }
      else if (hexagonSurvey.LevelSetups != null &&
        hexagonSurvey.LevelSetups.Length > 0)
        this.ProcessMotherPointsAndSetups(hexagonSurvey.LevelSetups);

      // import images
      if (hexagonSurvey.InstrumentSetup != null &&
        hexagonSurvey.InstrumentSetup.TPSImage != null)
      {
        // ProcessImage fills each TPS image into the shared Context. The camera kind is then
        // derived from the survey-level calibration, so when camera info exists every single image
        // of one survey gets the same kind.
        int numOfImages = hexagonSurvey.InstrumentSetup.TPSImage.Length;
        for (int imageIndex = 0; imageIndex < numOfImages; ++imageIndex)
        {
          Image image = new Image();
          this.ProcessImage(
            hexagonSurvey.InstrumentSetup.TPSImage[imageIndex],
            image,
            this.Context);
          // Without calibration camera info, the CameraType that ProcessImage set, if any, is left
          // as it is.
          if (hexagonSurvey.TPSCalibration != null && hexagonSurvey.TPSCalibration.CameraInfo != null)
          {
            // A fixed camera maps to CoolScan regardless of calibratedBy. This matches export,
            // which writes the Fixed type only for CoolScan.
            if (hexagonSurvey.TPSCalibration.CameraInfo.CameraType ==
              HexagonLandXMLCameraType.Fixed)
            {
              //for coolscan images cameras by definition will be of type fixed
              image.CameraType = CameraKind.CoolScan;
            }
            else
            {
              // for tps images cameras depend of who calibrated
              string manufactorer =
                hexagonSurvey.TPSCalibration.CameraInfo.calibratedBy;
              // calibratedBy is compared ordinally and case-insensitively against two fixed
              // labels, giving ClassicSwivel or CompactSwivel. A null or empty value also gives
              // ClassicSwivel, and any other text leaves CameraType unchanged. For example, the
              // first label in lower case still matches. A null value fails both Compare calls,
              // because null sorts before any string, and reaches the fallback.
              if (string.Compare("TPS1200", manufactorer,
                StringComparison.OrdinalIgnoreCase) == 0)
                image.CameraType = CameraKind.ClassicSwivel;
              else if (string.Compare("TPS1800", manufactorer,
                StringComparison.OrdinalIgnoreCase) == 0)
                image.CameraType = CameraKind.CompactSwivel;//TPS1800 SC finesight is obsolete
              else
              {
                //for old images from 2003/2004 we don't have information about camera
                //we guess that they were taken with a classic swivel camera
                if (string.CompareOrdinal(manufactorer, null) == 0 || manufactorer.Length == 0)
                  image.CameraType = CameraKind.ClassicSwivel;
              }
            }
          }
        }
      }

      if (hexagonSurvey.InstrumentSetup != null &&
        hexagonSurvey.InstrumentSetup.PanoramaImage != null)
      {
        // Panorama images are handled like single images with two differences. Each one is linked
        // through InstrumentSetup to the one Panorama object created per panorama element. The two
        // calibration labels map to the 360 kinds instead of the swivel kinds.
        int numOfPanoramas =
          hexagonSurvey.InstrumentSetup.PanoramaImage.Length;
        for (int panoramaIndex = 0; panoramaIndex < numOfPanoramas;
          ++panoramaIndex)
        {
          HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanoramaTps =
            hexagonSurvey.InstrumentSetup.PanoramaImage[panoramaIndex];
          Panorama panorama = new Panorama();
          // The panorama element's TPSImage array is iterated directly, so it must be non-null for
          // every panorama entry.
          foreach (HexagonLandXMLSurveyInstrumentSetupTPSImage hexagonImageTps
            in hexagonPanoramaTps.TPSImage)
          {
            Image image = new Image();
            this.ProcessImage(
              hexagonImageTps,
              image,
              this.Context);
            image.InstrumentSetup = panorama;

            // Unlike single images, this path has no fixed-camera case and no empty-label
            // fallback. An unmatched, null or empty calibratedBy leaves CameraType as ProcessImage
            // set it.
            if (hexagonSurvey.TPSCalibration != null && hexagonSurvey.TPSCalibration.CameraInfo != null)
            {
              // for tps images cameras depend of who calibrated
              string manufactorer =
                hexagonSurvey.TPSCalibration.CameraInfo.calibratedBy;
              if (string.Compare("TPS1200", manufactorer,
                StringComparison.OrdinalIgnoreCase) == 0)
                image.CameraType = CameraKind.Classic360;
              else if (string.Compare("TPS1800", manufactorer,
                StringComparison.OrdinalIgnoreCase) == 0)
                image.CameraType = CameraKind.Compact360;
            }
          }
        }
      }

      if (hexagonSurvey.InstrumentSetup != null &&
        hexagonSurvey.InstrumentSetup.Scan != null)
      {
        int numOfScans =
          hexagonSurvey.InstrumentSetup.Scan.Length;

        for (int scanIndex = 0; scanIndex < numOfScans; ++scanIndex)
        {
          // CreateScan builds each scan from its element alone. The link to a scanner setup is
          // resolved afterwards by id, only when the element names a Setup.
          Scan scan =
            this.CreateScan(
            hexagonSurvey.InstrumentSetup.Scan[scanIndex]);

          if (hexagonSurvey.InstrumentSetup.Scan[scanIndex].Setup != null)
          {
            // The element's Setup string is matched against ScannerSetup.UniqueId with ordinary
            // string equality. FirstOrDefault yields null when no entry in Context.ScannerSetups
            // has that id, and the scan then has no setup. With duplicate ids, the first
            // registered setup wins.
            scan.Setup = Context.ScannerSetups.Where(s =>
              s.UniqueId ==
              hexagonSurvey.InstrumentSetup.Scan[scanIndex].Setup)
              .FirstOrDefault();
          }
        }
      }

      // import level corrections
      if (hexagonSurvey.LevelCorrection != null &&
        hexagonSurvey.LevelCorrection.Length > 0)
      {
        // Only the first LevelCorrection element is imported; any further entries are ignored.
        LevelCorrection levelCorrection =
          this.CreateLevelCorrection(
          hexagonSurvey.LevelCorrection[0]);

        // Without a uniqueID, the correction object is created but attached to no level setup.
        if (!string.IsNullOrEmpty(
          hexagonSurvey.LevelCorrection[0].uniqueID))
        {
          // First pass: every imported level setup with a non-empty levelObservationID is looked
          // up in Context.LevelSetups, and a match receives the correction. Lookups that find
          // nothing are skipped without error.
          if (hexagonSurvey.LevelSetups != null)
          foreach (var levelSetup in hexagonSurvey.LevelSetups)
          {
            if (!string.IsNullOrEmpty(levelSetup.levelObservationID))
            {
              ILevelSetup setup = this.Context.LevelSetups.Where(item =>
                item.UniqueId == levelSetup.levelObservationID)
                .FirstOrDefault();

              if (setup != null)
              {
                setup.LevelCorrection = levelCorrection;
              }
            }
          }

          // Second pass: any context level setup whose UniqueId equals the correction's own
          // uniqueID also receives it. Both passes assign the same object, so a setup matched by
          // both passes ends up in the same state.
          foreach (var levelSetup in this.Context.LevelSetups)
          {
            if (levelSetup.UniqueId == hexagonSurvey.LevelCorrection
              [0].uniqueID)
            {
              levelSetup.LevelCorrection = levelCorrection;
            }
          }
        }
      }
    }

    #endregion

    #region UTILITY: APPLICATION RESULTS
    /// <summary>
    /// Processes the application results.
    /// </summary>
    /// <param name="applicationResults">The application results.</param>
    private static void ProcessApplicationResults(
      [NotNull] HexagonLandXMLApplicationResults applicationResults)
    {
      // Traverse and generic results are independent. When both elements exist, both are handed to
      // QualityChecker, traverse first.
      if (applicationResults != null)
      {
        if (applicationResults.ApplicationTraverse != null)
        {
          QualityChecker.ProcessTraverse(
            applicationResults.ApplicationTraverse);
        }
        if (applicationResults.ApplicationGeneric != null)
        {
          QualityChecker.ProcessApplicationGeneric(
            applicationResults.ApplicationGeneric);
        }
      }
    }

    #endregion

    #region UTILITY: POINTCLOUD

    /// <summary>
    /// Processes the scan setups.
    /// </summary>
    /// <param name="scanSetups">The scan setups.</param>
    private void ProcessScanSetups(
      [NotNull] HexagonLandXMLSurveyInstrumentSetupScanSetup[] scanSetups)
    {
      //first create datacontext ScannerSetupCollection
      //second create and populate bingroupcollection
      //third process and populate scan
      foreach (
        HexagonLandXMLSurveyInstrumentSetupScanSetup hexagonScanSetup in
          scanSetups)
      {
        // Null entries are skipped. Each new setup is added to Context.ScannerSetups before its
        // bin groups are assigned, so an element without BinGroup still yields a registered setup,
        // with both groups left unset.
        if (hexagonScanSetup != null)
        {
          ScannerSetup newScannerSetup =
            ProcessScannerSetup(hexagonScanSetup);
          Context.ScannerSetups.Add(newScannerSetup);

          if (hexagonScanSetup.BinGroup != null)
          {
            // ProcessBinGroup picks one horizontal and one vertical element from the array. If one
            // orientation is missing it comes back as null, the matching Process method then
            // returns null, and that group stays null on the setup.
            this.ProcessBinGroup(
              hexagonScanSetup.BinGroup,
              out HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
                hexBinGroupVertical, out
                HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
                hexBinGroupHorizontal);
            newScannerSetup.VerticalGroup =
              ProcessVerticalBinGroup(hexBinGroupVertical);
            newScannerSetup.HorizontalGroup =
              ProcessHorizontalBinGroup(hexBinGroupHorizontal);
          }
        }
      }
    }

    /// <summary>
    /// Processes the bin group and asigns pointers to
    /// vertical and horizontal bingroup.
    /// </summary>
    /// <param name="binGroups">The bin groups.</param>
    /// <param name="hexBinGroupHorizontal">The hex bin group horizontal.</param>
    /// <param name="hexBinGroupVertical">The hex bin group vertical.</param>
    private void ProcessBinGroup(
      [NotNull] HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup[] binGroups,
       out HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
          hexBinGroupVertical,
       out HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
          hexBinGroupHorizontal
      )
    {
      // Both outputs start null so that a missing orientation is reported as null. Out parameters
      // must also be assigned before the method returns.
      hexBinGroupHorizontal = null;
      hexBinGroupVertical = null;


      foreach (HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
        hexagonBinGroup in
        binGroups)
      {
        if (hexagonBinGroup != null)
        {
          // Both trueHorizontal and trueVertical must be present on every non-null element. A
          // single missing flag aborts the import with InvalidComponentException.
          if (!hexagonBinGroup.trueHorizontalSpecified ||
            !hexagonBinGroup.trueVerticalSpecified)
          {
            throw new
              InvalidComponentException(Messages.ExceptionCannotIgnoreAttributeTrueHorizontalOrTrueVertical);
          }
        }

        // The first element flagged horizontal takes the horizontal slot, and later ones are
        // ignored. Because of the else, an element with both flags is used only as horizontal
        // while that slot is still free. For example, groups flagged [H, H, V] give horizontal =
        // the first and vertical = the third; the second matches neither test.
        if (hexagonBinGroup.trueHorizontal && hexBinGroupHorizontal == null)
          hexBinGroupHorizontal = hexagonBinGroup;
        else if (hexagonBinGroup.trueVertical && hexBinGroupVertical == null)
          hexBinGroupVertical = hexagonBinGroup;
      }
    }

    /// <summary>
    /// Processes the scanner setup.
    /// </summary>
    /// <param name="scanSetup">The scan setup.</param>
    /// <returns> Processed scannerSetup</returns>
    [NotNull]
    private static ScannerSetup ProcessScannerSetup(
      [NotNull]
      HexagonLandXMLSurveyInstrumentSetupScanSetup scanSetup)
    {
      // Only the id and the parent ids are copied here; the caller attaches the bin groups.
      ScannerSetup newScannerSetup = new ScannerSetup();
      newScannerSetup.UniqueId = scanSetup.uniqueID;
      newScannerSetup.ParentIdArray = ProcessTransformationArray(scanSetup.objectSetupID);

      return newScannerSetup;
    }

    /// <summary>
    /// Processes the vertical bin group.
    /// </summary>
    /// <param name="hexagonBinGroup">The hexagon bin group.</param>
    /// <returns> vertical bin group</returns>
    [CanBeNull]
    private static BinGroup ProcessVerticalBinGroup(
      [NotNull]
      HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
        hexagonBinGroup)
    {
      // A null input returns null, which is how a missing vertical group reaches
      // ScannerSetup.VerticalGroup.
      BinGroup newVerticalBinGroup = null;

      if (hexagonBinGroup != null)
      {
        newVerticalBinGroup = new BinGroup();
        // numOfBins is nullable and is narrowed to int with an explicit cast. When it is absent,
        // BinCount keeps BinGroup's default.
        if (hexagonBinGroup.numOfBins.HasValue)
          newVerticalBinGroup.BinCount =
            (int)hexagonBinGroup.numOfBins.Value;

        newVerticalBinGroup.Incremental =
          hexagonBinGroup.incremental;

        // Each optional attribute is copied only when its Specified flag is set, so unset values
        // keep BinGroup's defaults rather than the element's unset field values.
        if (hexagonBinGroup.startDirectionSpecified)
          newVerticalBinGroup.StartDirection =
            hexagonBinGroup.startDirection;

        if (hexagonBinGroup.intervalSpecified)
          newVerticalBinGroup.Interval =
            hexagonBinGroup.interval;

        if (hexagonBinGroup.precisionSpecified)
          newVerticalBinGroup.Precision =
            hexagonBinGroup.precision;

        // Bins are generated only when a start direction exists. This step comes after BinCount
        // and Interval are set because CreateBins is given those values from the new group.
        // Without an interval attribute, the group's default Interval is used.
        if (hexagonBinGroup.startDirectionSpecified)
          newVerticalBinGroup.Bins =
            CreateBins(
            hexagonBinGroup.startDirection,
            newVerticalBinGroup.BinCount,
            newVerticalBinGroup.Interval);

        // The check runs on the finished group, bins included, and receives the element's
        // incremental flag.
        ChecklBinGroup(newVerticalBinGroup,
          hexagonBinGroup.incremental);
      }

      return newVerticalBinGroup;
    }



    /// <summary>
    /// Processes the horizontal bin group.
    /// </summary>
    /// <param name="hexagonBinGroup">The hexagon bin group.</param>
    /// <returns> horizontal bin group</returns>
    [CanBeNull]
    private static BinGroup ProcessHorizontalBinGroup(
      [NotNull]
      HexagonLandXMLSurveyInstrumentSetupScanSetupBinGroup
        hexagonBinGroup)
    {
      // Follows the same steps as ProcessVerticalBinGroup. A null input returns null and leaves
      // the setup's horizontal group unset.
      BinGroup newHorizontalBinGroup = null;

      if (hexagonBinGroup != null)
      {
        newHorizontalBinGroup = new BinGroup();
        if (hexagonBinGroup.numOfBins.HasValue)
          newHorizontalBinGroup.BinCount =
            (int)hexagonBinGroup.numOfBins.Value;

        newHorizontalBinGroup.Incremental =
          hexagonBinGroup.incremental;

        if (hexagonBinGroup.startDirectionSpecified)
          newHorizontalBinGroup.StartDirection =
            hexagonBinGroup.startDirection;


        if (hexagonBinGroup.intervalSpecified)
          newHorizontalBinGroup.Interval =
            hexagonBinGroup.interval;

        if (hexagonBinGroup.precisionSpecified)
          newHorizontalBinGroup.Precision =
            hexagonBinGroup.precision;

        // As in the vertical case, bins are generated only after count and interval are final, and
        // only when a start direction was given.
        if (hexagonBinGroup.startDirectionSpecified)
          newHorizontalBinGroup.Bins =
            CreateBins(
            hexagonBinGroup.startDirection,
            newHorizontalBinGroup.BinCount,
            newHorizontalBinGroup.Interval);

        ChecklBinGroup(newHorizontalBinGroup,
          hexagonBinGroup.incremental);
      }

      return newHorizontalBinGroup;
    }

    #endregion

    #endregion

    #region UNPROCESS
    #region UTILITY: SHARED
    /// <summary>
    /// Creates the hexagon land XML object.
    /// </summary>
    /// <param name="dataContext">The data context.</param>
    /// <returns>
    /// HexagonLandXML object for serialization
    /// </returns>
    [NotNull, Pure]
    private HexagonLandXML CreateHexagonLandXml(DataContext dataContext)
    {
      // The export option at the CoordinateQuality slot must hold a bool array, or the cast throws
      // InvalidCastException. The same flags are passed to the quality export and to every survey
      // built below.
      int index = (int)LandXmlExported.CoordinateQuality;
      bool[] exportFlags = (bool[])dataContext.Options.Export[index];


      HexagonLandXML hexagonLandXml = new HexagonLandXML();

      CreateHexagonLicense(hexagonLandXml, dataContext);

      // Only the first data source is written, so DataSources must hold at least one entry and
      // that entry must be a DataSource.
      hexagonLandXml.DataSource = CreateHexagonDataSource(
        (DataSource)dataContext.DataSources[0]);

      // Quality flags without any points are left out of the export.
      var qualityFlags = dataContext.QualityFlags.Where(q => q.Points.Count > 0).ToList();

      bool selection = dataContext.Export.AllFigures;
      List<LandXmlCoordinateQuality> list =
        this.CreateHexagonCoordinateQualities(
          qualityFlags,
          exportFlags,
          selection
          );

      // All exported qualities are wrapped in a single CoordinateQualities element.
      hexagonLandXml.CoordinateQualities =
         new HexagonLandXMLCoordinateQualities[]
        {
          new HexagonLandXMLCoordinateQualities()
          {
            CoordinateQuality = list.ToArray()
          }
        };

      // Works on a list built from ReportPoints, and SetPointSubclassesToCG runs on that list
      // before filtering. The references are the points whose Subclass is CG_DocuPoint. Where is
      // lazy, so each reportRefs.ToList() below evaluates the filter again.
      List<IPointInfo> reportPointsCopy = dataContext.ReportPoints.ToList();
      SetPointSubclassesToCG(reportPointsCopy);
      IEnumerable<IPointInfo> reportRefs = reportPointsCopy.Where(point => point.Subclass == PointSubclass.CG_DocuPoint);
      // Report references are tried first. The transformation-set overload runs only when that
      // returns an empty array, which happens only when there are no references. In that fallback
      // the reference list is empty, so the result is either empty (no set) or one element built
      // from the single transformation set.
      hexagonLandXml.CoordinateSystem =
        this.CreateCoordinateSystems(reportRefs.ToList());
      if (hexagonLandXml.CoordinateSystem.Length == 0)
      {
        hexagonLandXml.CoordinateSystem =
          this.CreateCoordinateSystems(
            dataContext.TransformationSets.ToList(), reportRefs.ToList());
      }
      // Observations of kind Motherland define the surveys. When there are none, Survey is left
      // unset.
      var motherlingPoints =
        dataContext.PointObservations.Where(
          o => o.Kind == ObservationKindCategory.Motherland).ToList();
      var angleCorrectionItems = CheckAngleCorrections(dataContext);

      if (motherlingPoints.Count > 0)
      {
        // We create a lot of duplicate survey composite information 
        // because every calibration has different serial numbers
        Dictionary<int, IList<IObservation>> lists =
          new Dictionary<int, IList<IObservation>>();
        IList<IObservation> temp;

        // Observations are grouped by CalibrationId, whose Value is read directly, so every
        // Motherland observation must carry a calibration id. For example, ids 7, 7, 9 give two
        // groups, [first, second] and [third], and therefore two surveys.
        foreach (IObservation item in motherlingPoints)
        {
          if (!lists.TryGetValue(
            item.CalibrationId.Value, out temp))
          {
            temp = new List<IObservation>();
            lists.Add(item.CalibrationId.Value, temp);
          }
          temp.Add(item);
        }

        List<HexagonLandXMLSurvey> surveys = new List<HexagonLandXMLSurvey>();
        foreach (IList<IObservation> item in lists.Values)
        {
          HexagonLandXMLSurvey hexagonSurvey = this.CreatmiviLor(
            exportFlags, item);

          // When angle corrections exist, only the first entry's values are used, and they are
          // copied into every survey alike, with explicit casts to double.
          if (angleCorrectionItems != null)
          {
            HexagonLandXMLSurveyInstrumentSetup setup =
              hexagonSurvey.InstrumentSetup;

            setup.AngleCorrections =
              new HexagonLandXMLSurveyInstrumentSetupAngleCorrections()
            {
              SensorDistanceOffset = (double)angleCorrectionItems[0].DistanceOffset,
              SensorMisalignmentSwivel = (double)angleCorrectionItems[0].SensorMisalignmentSwivel,
              SensorMisalignmentTrunnion = (double)angleCorrectionItems[0].SensorMisalignmentTrunnion,
              TiltOverZGoodnessType = angleCorrectionItems[0].TiltOverZGoodness
            };
          }
          surveys.Add(hexagonSurvey);
        }

        hexagonLandXml.Survey = surveys.ToArray();
      }

      // create only exists if there are level setups
      hexagonLandXml.ApplicationResults =
        this.CreateApplicationResults(
        dataContext.AppResults,
        dataContext);

      // Geoid model, time references and scan setups are added last. Each helper receives the
      // partly built root and the same DataContext.
      CreateHexagonGeoidModel(hexagonLandXml, dataContext);
      CreateHexagonSoeTimeReferences(hexagonLandXml, dataContext);
      CreateHexagonScanSetups(hexagonLandXml, dataContext);

      return hexagonLandXml;
    }
    #endregion

    #region UTILITY: CRS/TRANSFORMATIONS
    /// <summary>
    /// Creates the CRS.
    /// </summary>
    /// <param name="transformationSets">The transformation sets.</param>
    /// <param name="reportRefs">The report references.</param>
    /// <returns>Land XML transformation set array</returns>
    [NotNull]
    private HexagonLandXMLCoordinateSystem[] CreateCoordinateSystems(
      [NotNull] IList<TransformationSet> transformationSets,
      [NotNull] IList<IPointInfo> reportRefs)
    {
      int numOfTransformationSets = transformationSets.Count;
      HexagonLandXMLCoordinateSystem[] hexagonTransformationSets = null;

      // At most one transformation set is accepted.
      Verify.AreEqual(numOfTransformationSets == 0 || numOfTransformationSets == 1, true);

      // When there is nothing to export, an empty array is returned rather than null, which keeps
      // the NotNull contract.
      if (reportRefs.Count == 0 && numOfTransformationSets == 0)
        return new HexagonLandXMLCoordinateSystem[] { };

      // A single transformation set takes precedence over any report references. Its name is
      // replaced by OriginalCoordinateSystem's name when that name is non-empty.
      if (numOfTransformationSets == 1)
      {
        hexagonTransformationSets =
          new HexagonLandXMLCoordinateSystem[1];
        hexagonTransformationSets[0] =
          CreateHexagonCoordinateSystem(transformationSets[0]);
        if (this.Context.OriginalCoordinateSystem != null &&
          this.Context.OriginalCoordinateSystem.Name.Length > 0)
          hexagonTransformationSets[0].name =
            this.Context.OriginalCoordinateSystem.Name;

        return hexagonTransformationSets;
      }
      else if (reportRefs.Count > 0 && numOfTransformationSets == 0)
      {
        // Two slots are reserved. The second is filled only when there are at least two references
        // and the second has a different PointId; otherwise it stays null. For example, PointIds
        // A, A give [system from A, null]. Each filled slot takes the original coordinate system's
        // name when one is set.
        hexagonTransformationSets = new HexagonLandXMLCoordinateSystem[2];

        hexagonTransformationSets[0] = CreateCoordinateSystemBasedOnReportReference(reportRefs[0]);
        if (reportRefs.Count > 1 && reportRefs[1].PointId != reportRefs[0].PointId)
        {
          hexagonTransformationSets[1] = CreateCoordinateSystemBasedOnReportReference(reportRefs[1]);
          if (this.Context.OriginalCoordinateSystem != null &&
            this.Context.OriginalCoordinateSystem.Name.Length > 0)
            hexagonTransformationSets[1].name =
              this.Context.OriginalCoordinateSystem.Name;
        }

        if (this.Context.OriginalCoordinateSystem != null &&
          this.Context.OriginalCoordinateSystem.Name.Length > 0)
          hexagonTransformationSets[0].name =
            this.Context.OriginalCoordinateSystem.Name;
      }
      else
        Verify.AreEqual(0, numOfTransformationSets, "Mixed coordinate sets.");

      if (hexagonTransformationSets != null)
        return hexagonTransformationSets;
      else
        return new HexagonLandXMLCoordinateSystem[] { };
    }

    /// <summary>
    /// Creates the CRS.
    /// </summary>
    /// <param name="reportRefs">The report references.</param>
    /// <returns>Land XML transformation set array</returns>
    [NotNull]
    private HexagonLandXMLCoordinateSystem[] CreateCoordinateSystems([NotNull] IList<IPointInfo> reportRefs)
    {
      if (reportRefs.Count == 0)
        return new HexagonLandXMLCoordinateSystem[] { };

      // Uses the same two-slot layout as the other overload, but the second slot is filled only
      // when there are exactly two references with different PointIds, and no renaming happens
      // here. For example, PointIds A, B give two systems, while A, B, C give [system from A,
      // null].
      HexagonLandXMLCoordinateSystem[] hexagonTransformationSets = new HexagonLandXMLCoordinateSystem[2];

      int crsIndex = 0;

      hexagonTransformationSets[crsIndex++] = CreateCoordinateSystemBasedOnReportReference(reportRefs[0]);

      if (reportRefs.Count == 2)
      {
        if (reportRefs[1].PointId != reportRefs[0].PointId)
        {
          hexagonTransformationSets[crsIndex++] = CreateCoordinateSystemBasedOnReportReference(reportRefs[1]);
        }
      }

      return hexagonTransformationSets;
    }

    /// <summary>
    /// Creates a LandXML hexagon CRS.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>LandXML hexagon CRS</returns>
    private static HexagonLandXMLCoordinateSystem CreateHexagonCoordinateSystem(
      [NotNull] TransformationSet source)
    {
      Verify.IsNotNull(source);
      HexagonLandXMLCoordinateSystem hexagonTransformationSets =
        new HexagonLandXMLCoordinateSystem();
      hexagonTransformationSets.name = source.Name;

      // AffinePlanarExponentialApproxSimulation and AffinePlanarGeneric become affine; every other
      // kind becomes planar.
      if (source.TransformationSetKind ==
        TransformationSetKind.AffinePlanarExponentialApproxSimulation ||
        source.TransformationSetKind == TransformationSetKind.AffinePlanarGeneric)
      {
        hexagonTransformationSets.residualDistributionKind =
          ResidualDistrKindType.affine;
      }
      else
        hexagonTransformationSets.residualDistributionKind =
          ResidualDistrKindType.planar;

      Verify.IsNotNull(source.Ellipsoid);
      hexagonTransformationSets.Ellipsoid =
        LandXmlFileImport.CreateEllipsoid(source.Ellipsoid);

      Verify.IsNotNull(source.DatumTransformation);
      hexagonTransformationSets.DatumTransformation =
        new HexagonLandXMLCoordinateSystemDatumTransformation();
      // The datum transformation's name is used both as the element name and as
      // projectionPointCoordID.
      hexagonTransformationSets.DatumTransformation.projectionPointCoordID =
        source.DatumTransformation.Name;
      hexagonTransformationSets.DatumTransformation.name =
        source.DatumTransformation.Name;
      LandXmlFileImport.CreateTransformationParam(
        ref hexagonTransformationSets.DatumTransformation.CommonPointPair,
        source.DatumTransformation.TransformationParam);

      // These checks require a named projected transformation whose projection is a named Twostep
      // wrapping a TransverseMercator with the same OriginalProjectionName. The as-casts give null
      // for any other type, and the checks that follow reject that null.
      Verify.IsNotNull(source.ProjectedTransformation);
      Verify.AreEqual(!string.IsNullOrEmpty(source.ProjectedTransformation.Name), true);
      Verify.IsNotNull(source.ProjectedTransformation.Projection);
      Verify.AreEqual(!string.IsNullOrEmpty(source.ProjectedTransformation.Projection.Name), true);

      hexagonTransformationSets.ProjectedTransformation =
        new HexagonLandXMLCoordinateSystemProjectedTransformation[1];
      hexagonTransformationSets.ProjectedTransformation[0] =
        new HexagonLandXMLCoordinateSystemProjectedTransformation();
      hexagonTransformationSets.ProjectedTransformation[0].name =
        source.ProjectedTransformation.Name;
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation =
        new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();
      Twostep sourceAs2d = source.ProjectedTransformation.Projection as Twostep;
      Verify.IsNotNull(sourceAs2d);
      Verify.IsNotNull(sourceAs2d.OriginalProjectionName);
      Verify.AreEqual(sourceAs2d.OriginalProjectionName.Length > 0,
        true);
      TransverseMercator temp =
        sourceAs2d.Projection as TransverseMercator;
      Verify.IsNotNull(temp);
      Verify.AreEqual(
        sourceAs2d.OriginalProjectionName, temp.OriginalProjectionName);
      hexagonTransformationSets.ProjectedTransformation[0].Projection =
        new HexagonLandXMLCoordinateSystemProjection();
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection =
        new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection();
      // The six transverse Mercator parameters are copied one to one, with Scale written as
      // scale0.
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.falseE =
        temp.FalseE;
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.falseN =
        temp.FalseN;
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.lambda0 =
        temp.Lambda0;
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.phi0 =
        temp.Phi0;
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.zoneWidth =
        temp.ZoneWidth;
      hexagonTransformationSets.ProjectedTransformation[0].Projection.TransverseMercatorProjection.scale0 =
        temp.Scale;

      Verify.IsNotNull(sourceAs2d.DatumTransformation);
      Verify.AreEqual(!string.IsNullOrEmpty(sourceAs2d.DatumTransformation.Name), true);
      // The 2D Helmert element is named after the Twostep's datum transformation, but its common
      // point pairs come from PositionTransformation.
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Helmert2DTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationHelmert2DTransformation[1];
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Helmert2DTransformation[0] = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationHelmert2DTransformation();
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Helmert2DTransformation[0].projectionPointCoordID = sourceAs2d.DatumTransformation.Name;
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Helmert2DTransformation[0].name = sourceAs2d.DatumTransformation.Name;
      Verify.IsNotNull(sourceAs2d.PositionTransformation);
      LandXmlFileImport.CreateTransformationParam(ref hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Helmert2DTransformation[0].CommonPointPair, sourceAs2d.PositionTransformation);
      Verify.IsNotNull(sourceAs2d.HeightTransformation);
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationApprox1DTransformation[1];
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0] = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationApprox1DTransformation();
      // The Approx1D name starts as PositionTransformation's name and is replaced by
      // HeightTransformation's name when that one is non-empty. Its point pairs come from
      // HeightTransformation in both cases.
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0].projectionPointCoordID = sourceAs2d.PositionTransformation.Name;
      hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0].name = sourceAs2d.PositionTransformation.Name;
      if (sourceAs2d.HeightTransformation.Name != null && sourceAs2d.HeightTransformation.Name.Length > 0)
      {
        hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0].projectionPointCoordID = sourceAs2d.HeightTransformation.Name;
        hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0].name = sourceAs2d.HeightTransformation.Name;
      }

      LandXmlFileImport.CreateTransformationParam(
        ref hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.Approx1DTransformation[0].CommonPointPair,
        sourceAs2d.HeightTransformation);

      // Only orthometric and ellipsoidal heights are mapped; any other HeightKind leaves
      // heightKind at the element's default.
      if (sourceAs2d.HeightKind == HeightKind.Orthometric)
        hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.
          Approx1DTransformation[0].heightKind =
          HeightKindType.orthometric;
      else if (sourceAs2d.HeightKind == HeightKind.Ellipsoidal)
        hexagonTransformationSets.ProjectedTransformation[0].Hybrid3DTransformation.
          Approx1DTransformation[0].heightKind =
          HeightKindType.ellipsoidal;

      Verify.IsNotNull(source.GeoidModel);

      // The geoid model's three constants are fixed values written for every exported set. Only
      // the surface name and the grid come from source.
      hexagonTransformationSets.GeoidModel = new HexagonLandXMLCoordinateSystemGeoidModel[1];
      hexagonTransformationSets.GeoidModel[0] = new HexagonLandXMLCoordinateSystemGeoidModel();
      hexagonTransformationSets.GeoidModel[0].gravitationalConstant = 397600000000000.125;
      hexagonTransformationSets.GeoidModel[0].macLaurinConstant = 3.2739012318741088E-3;
      hexagonTransformationSets.GeoidModel[0].radiusOfReference = 6378137;

      Verify.IsNotNull(source.GeoidModel.Surface);
      hexagonTransformationSets.GeoidModel[0].Surface = new HexagonLandXMLCoordinateSystemGeoidModelSurface();
      hexagonTransformationSets.GeoidModel[0].Surface.name = source.GeoidModel.Surface.Name;
      Verify.IsNotNull(source.GeoidModel.Surface.Height);
      Verify.IsNotNull(source.GeoidModel.Surface.Height.Grids);
      Verify.AreEqual(source.GeoidModel.Surface.Height.Grids.Count > 0, true);
      hexagonTransformationSets.GeoidModel[0].Surface.Height = new HexagonLandXMLCoordinateSystemGeoidModelSurfaceHeight();
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids = new HexagonLandXMLCoordinateSystemGeoidModelSurfaceHeightGrids();
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.e0 = new HexagonLandXMLCoordinateSystemGeoidModelSurfaceHeightGridsE0();
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.n0 = new HexagonLandXMLCoordinateSystemGeoidModelSurfaceHeightGridsN0();
      // The grid origin goes into deltaE and deltaN, and the extent, Max minus Min, goes into nE
      // and nN. For example, Min (10, 20) and Max (13, 25) give deltaE 10, deltaN 20, nE 3 and nN
      // 5.
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.deltaE = source.GeoidModel.Surface.Height.Grids.Min.X;
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.deltaN = source.GeoidModel.Surface.Height.Grids.Min.Y;
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.nE = (float)(source.GeoidModel.Surface.Height.Grids.Max.X - source.GeoidModel.Surface.Height.Grids.Min.X);
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.nN = (float)(source.GeoidModel.Surface.Height.Grids.Max.Y - source.GeoidModel.Surface.Height.Grids.Min.Y);
      // The row count is the north extent truncated to int. Each row writes Min.X as e0 and Min.Y
      // plus the row index as n0, with four decimals in the current culture. Continuing the
      // example: 5 rows, every e0 is "10.0000", and n0 runs from "20.0000" to "24.0000". An extent
      // of 4.7 would give 4 rows.
      int numOfRows = (int)hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.nN;
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.e0.Text = new string[numOfRows];
      hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.n0.Text = new string[numOfRows];

      for (int rowIndex = 0; rowIndex < numOfRows; ++rowIndex)
      {
        hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.e0.Text[rowIndex] = source.GeoidModel.Surface.Height.Grids.Min.X.ToString("0.0000");
        hexagonTransformationSets.GeoidModel[0].Surface.Height.Grids.n0.Text[rowIndex] = (source.GeoidModel.Surface.Height.Grids.Min.Y +
          rowIndex * 1).ToString("0.0000");
      }

      // The CSCS model's local projection must be named "Local Plane". Its point pairs come from
      // the model's Twostep through CreateHexagonPointPair.
      Verify.AreEqual(source.CscsModel.LocalDual.Projection.Name, "Local Plane");
      hexagonTransformationSets.CsCsModel = new HexagonLandXMLCoordinateSystemCsCsModel();
      hexagonTransformationSets.CsCsModel.name = source.CscsModel.Name;
      hexagonTransformationSets.CsCsModel.LocalPlane = new HexagonLandXMLCoordinateSystemCsCsModelLocalPlane();
      hexagonTransformationSets.CsCsModel.LocalPlane.PointPair = CreateHexagonPointPair(source.CscsModel.Twostep);

      return hexagonTransformationSets;
    }

    /// <summary>
    /// Creates a LandXML hexagon CRS based on a report reference point.
    /// </summary>
    /// <param name="reportReference">The report reference.</param>
    /// <returns>
    /// LandXML hexagon CRS
    /// </returns>
    [NotNull, Pure]
    private static HexagonLandXMLCoordinateSystem CreateCoordinateSystemBasedOnReportReference([NotNull] IPointInfo reportReference)
    {
      // These checks require a positioned reference with coordinates, a data source and a
      // dual-projection CRS before any CRS part is dereferenced below.
      Verify.IsNotNull(reportReference);
      Verify.IsNotNull(reportReference.Position);
      Verify.AreEqual(reportReference.Position.DataSource != null, true);
      Verify.AreEqual(reportReference.Position.HasCoordinates, true);
      Verify.AreEqual(reportReference.Position.CRS != null, true);
      Verify.AreEqual(
        reportReference.Position.CRS.CoordinateSystem ==
        CoordinateSystemKind.DualProjection, true);
      Verify.AreEqual(reportReference.Kpi != 0.0f || reportReference.Kpi != null, true);

      HexagonLandXMLCoordinateSystem hexagonCoordinateSystem =
        new HexagonLandXMLCoordinateSystem();
      // Systems built from a report reference are written as affine in every case.
      hexagonCoordinateSystem.residualDistributionKind =
        ResidualDistrKindType.affine;
      hexagonCoordinateSystem.Ellipsoid =
        LandXmlFileImport.CreateEllipsoid(reportReference.Position.CRS.Ellipsoid);
      hexagonCoordinateSystem.DatumTransformation =
        new HexagonLandXMLCoordinateSystemDatumTransformation();
      hexagonCoordinateSystem.DatumTransformation.name = reportReference.Position.CRS.DatumTransformation.Name;
      hexagonCoordinateSystem.DatumTransformation.projectionPointCoordID = reportReference.Position.CRS.DatumTransformation.Name;
      // The reference's Kpi is attached to the datum, the 2D Helmert and the 1D approximation
      // elements alike.
      hexagonCoordinateSystem.DatumTransformation.Kpi = reportReference.Kpi;
      LandXmlFileImport.CreateTransformationParam(
        ref hexagonCoordinateSystem.DatumTransformation.CommonPointPair,
        reportReference.Position.CRS.DatumTransformation.TransformationParam);
      hexagonCoordinateSystem.ProjectedTransformation =
        new HexagonLandXMLCoordinateSystemProjectedTransformation[1];
      hexagonCoordinateSystem.ProjectedTransformation[0] = new HexagonLandXMLCoordinateSystemProjectedTransformation();
      hexagonCoordinateSystem.ProjectedTransformation[0].name = reportReference.Position.CRS.ProjectedTransformation.Name;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection =
        new HexagonLandXMLCoordinateSystemProjection();
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection = new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection();
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.falseE = reportReference.Position.CRS.ProjectedTransformation.Projection.FalseE;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.falseN = reportReference.Position.CRS.ProjectedTransformation.Projection.FalseN;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.lambda0 = reportReference.Position.CRS.ProjectedTransformation.Projection.Lambda0;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.phi0 = reportReference.Position.CRS.ProjectedTransformation.Projection.Phi0;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.zoneWidth = reportReference.Position.CRS.ProjectedTransformation.Projection.ZoneWidth;
      hexagonCoordinateSystem.ProjectedTransformation[0].Projection.TransverseMercatorProjection.scale0 = reportReference.Position.CRS.ProjectedTransformation.Projection.Scale;
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation =
        new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation =
        new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationHelmert2DTransformation[1];
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation[0] =
        new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationHelmert2DTransformation();
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation[0].projectionPointCoordID =
        reportReference.Position.CRS.ProjectedTransformation.Name;
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation[0].name =
        reportReference.Position.CRS.ProjectedTransformation.Name;
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation[0].Kpi = reportReference.Kpi;
      // The 2D Helmert parameters come from the projection's own datum transformation, while the
      // element is named after the projected transformation itself.
      LandXmlFileImport.CreateTransformationParam(
        ref hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Helmert2DTransformation[0].CommonPointPair,
        reportReference.Position.CRS.ProjectedTransformation.Projection.DatumTransformation.TransformationParam);
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationApprox1DTransformation[1];
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation[0] = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationApprox1DTransformation();
      // The 1D element is named after the position transformation but takes its point pairs from
      // the height transformation, the same split as in CreateHexagonCoordinateSystem.
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation[0].projectionPointCoordID = reportReference.Position.CRS.ProjectedTransformation.Projection.PositionTransformation.Name;
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation[0].name = reportReference.Position.CRS.ProjectedTransformation.Projection.PositionTransformation.Name;
      hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation[0].Kpi = reportReference.Kpi;
      if (reportReference.Position.CRS.ProjectedTransformation.Projection.HeightKind == HeightKind.Orthometric)
        hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
          Approx1DTransformation[0].heightKind =
          HeightKindType.orthometric;
      else if (
          reportReference.Position.CRS.ProjectedTransformation.Projection.HeightKind == HeightKind.Ellipsoidal)
        hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
          Approx1DTransformation[0].heightKind =
          HeightKindType.ellipsoidal;
      LandXmlFileImport.CreateTransformationParam(
        ref hexagonCoordinateSystem.ProjectedTransformation[0].Hybrid3DTransformation.
        Approx1DTransformation[0].CommonPointPair,
        reportReference.Position.CRS.ProjectedTransformation.Projection.HeightTransformation);

      // A geoid entry is written only when both H and HOrtho are set. Its differential is HOrtho
      // minus H; for example, H 50.0 and HOrtho 47.5 give -2.5. The constants and the entity name
      // are fixed values.
      if (reportReference.H != null && reportReference.HOrtho != null)
      {
        hexagonCoordinateSystem.GeoidModel = new HexagonLandXMLCoordinateSystemGeoidModel[1];
        hexagonCoordinateSystem.GeoidModel[0] = new HexagonLandXMLCoordinateSystemGeoidModel();
        hexagonCoordinateSystem.GeoidModel[0].gravitationalConstant = 3986004.418;
        hexagonCoordinateSystem.GeoidModel[0].macLaurinConstant = 3.273895176E-3;
        hexagonCoordinateSystem.GeoidModel[0].radiusOfReference = 6378137;
        hexagonCoordinateSystem.GeoidModel[0].Specific = new HexagonLandXMLCoordinateSystemGeoidModelSpecific();
        hexagonCoordinateSystem.GeoidModel[0].Specific.entityName = "PG2007";
        hexagonCoordinateSystem.GeoidModel[0].Specific.PointPair = new HexagonLandXMLCoordinateSystemGeoidModelSpecificPointPair();
        hexagonCoordinateSystem.GeoidModel[0].Specific.PointPair.differentials =
          ((double)reportReference.HOrtho - (double)reportReference.H);
      }

      return hexagonCoordinateSystem;
    }

    #endregion

    #region UTILITY: SURVEY
    /// <summary>
    /// Creates the survey.
    /// </summary>
    /// <param name="exportFlags">The export flags.</param>
    /// <param name="motherlingPoints">The motherling points.</param>
    /// <returns></returns>
    private HexagonLandXMLSurvey CreatmiviLor(
      bool[] exportFlags,
      IList<IObservation> motherlingPoints)
    {
      // First throws InvalidOperationException when no calibration's UniqueId equals the group's
      // CalibrationId in string form. Every exported calibration id must therefore exist in
      // Context.RawObservationCalibrations.
      var calibration =
        this.Context.RawObservationCalibrations.First(
        c => c.UniqueId == motherlingPoints[0].CalibrationId.ToString());

      HexagonLandXMLSurvey hexagonSurvey = new HexagonLandXMLSurvey();
      // TPSCalibration is written only when an instrument details id is known; this is the same
      // Context value that ProcessSurvey sets on import.
      if (this.Context.TPSSettings.InstrumentDetailsId != null)
      {
        HexagonLandXMLSurveyTPSCalibration
          hexagonCalibration = new HexagonLandXMLSurveyTPSCalibration();
        hexagonCalibration.instrumentDetailsID =
          this.Context.TPSSettings.InstrumentDetailsId;
        hexagonSurvey.TPSCalibration = hexagonCalibration;
        // Camera info is taken from the group's first observation only and is skipped when that
        // observation's camera is CameraKind.None.
        if (motherlingPoints[0].CameraType != CameraKind.None)
        {
          hexagonCalibration.CameraInfo =
            new HexagonLandXMLSurveyTPSCalibrationCameraInfo();
          // Swivel and 360 kinds of the same family share one label, so import tells them apart
          // only by whether an image is single or part of a panorama. CoolScan writes a third
          // label plus the Fixed type, which import maps back to CoolScan from the type alone. Any
          // other kind leaves calibratedBy unset with type Swivel, which import reads as
          // ClassicSwivel for single images.
          switch (motherlingPoints[0].CameraType)
          {
            case CameraKind.ClassicSwivel:
            case CameraKind.Classic360:
              hexagonCalibration.CameraInfo.calibratedBy = "TPS1200";
              hexagonCalibration.CameraInfo.model = "TPS1200";
              break;
            case CameraKind.CompactSwivel:
            case CameraKind.Compact360:
              hexagonCalibration.CameraInfo.calibratedBy = "TPS1800";
              hexagonCalibration.CameraInfo.model = "TPS1800";
              break;
            case CameraKind.CoolScan:
              hexagonCalibration.CameraInfo.calibratedBy =
                "TPS1800ScanControl";
              hexagonCalibration.CameraInfo.model = "TPS1800";
              break;
            default:
              break;
          }

          if (motherlingPoints[0].CameraType == CameraKind.CoolScan)
            hexagonCalibration.CameraInfo.CameraType = HexagonLandXMLCameraType.Fixed;
          else
          {
            hexagonCalibration.CameraInfo.CameraType = HexagonLandXMLCameraType.Swivel;
          }
        }
      }



      // Every survey gets an instrument setup, which CreateMotherPointsAndSetups fills from this
      // group's observations and the shared export flags.
      HexagonLandXMLSurveyInstrumentSetup hexagonSetup =
        new HexagonLandXMLSurveyInstrumentSetup();
      hexagonSurvey.InstrumentSetup = hexagonSetup;
      this.CreateMotherPointsAndSetups(
        exportFlags, hexagonSetup, motherlingPoints);

      return hexagonSurvey;
    }

    #endregion

    #region UTILITY: APPLICATION RESULTS
    /// <summary>
    /// Creates the application results.
    /// </summary>
    /// <param name="appResults">The application results.</param>
    /// <param name="data">The data.</param>
    /// <returns>Land XML application results</returns>
    [CanBeNull]
    private HexagonLandXMLApplicationResults CreateApplicationResults(
      [NotNull] AppResults appResults,
      [NotNull] DataContext data)
    {
      // Returning null means no ApplicationResults element is written.
      HexagonLandXMLApplicationResults hexagonApplicationResults = null;

      // workaround for bug SPROUTMO-2015
      if (appResults.ReportVersion == (int)AppResultsVersion.VERSION_NOT_YET_DETERMINED && appResults.AccreditationReport ==
      (int)AppResultsAccreditationReportKind.REPORTKIND_NOTHING_ACCREDITED)
      {
        // A report whose version is undetermined and that has nothing accredited produces no
        // results element.
        return null;
      }

      // Results are built only for the localization result kind; any other
      // LocalizationLevelAdjustment value returns null.
      if (appResults.LocalizationLevelAdjustment ==
        (int)AppResultsLocalization.RESULTKIND_LOCALIZATION)
      {
        // Verify.IsFalse requires that CreateDummyTraverseAndOrSightCheck reports neither a
        // traverse nor a sight check. The traverse result is built when hasTraverse is set;
        // otherwise the generic result is built from the same quality flags and report line.
        CreateDummyTraverseAndOrSightCheck(out bool hasTraverse, out bool hasSightcheck, data);
        Verify.IsFalse(hasTraverse || hasSightcheck);

        if (hasTraverse)
        {
          hexagonApplicationResults =
            this.CreateApplicationResultTraverse(
            data.QualityFlags,
            appResults, data.Export.ReportLine,
            data.Export.TraverseAnalysis);
        }
        else
        {
          hexagonApplicationResults =
            this.CreateApplicationResultGeneric(
            data.QualityFlags,
            appResults, data.Export.ReportLine,
            data.Export.GenericAnalysis);
        }
      }
      return hexagonApplicationResults;
    }
    #endregion

    #region UTILITY: POINTCLOUD

    /// <summary>
    /// Creates the scan setups.
    /// </summary>
    /// <param name="hexagonLandXml">The hexagon land XML.</param>
    /// <param name="data">The data.</param>
    private void CreateHexagonScanSetups(
      [NotNull] HexagonLandXML hexagonLandXml,
      [NotNull] DataContext data)
    {
      // With no scanner setups, ScanSetups stays null and the element is omitted.
      int numOfScannerSetups = data.ScannerSetups.Count;
      if (numOfScannerSetups == 0)
        return;
      hexagonLandXml.ScanSetups = new HexagonLandXMLScanSetups();

      List<HexagonLandXMLScanSetupsScanSetup> hexagonScans =
          new List<HexagonLandXMLScanSetupsScanSetup>();
      // One scan setup element is written per scanner setup, in DataContext order.
      for (int i = 0; i < numOfScannerSetups; ++i)
      {
        hexagonScans.Add(
          this.CreateHexagonScan(
          data.ScannerSetups[i]));

      }
      hexagonLandXml.ScanSetups.ScanSetup = hexagonScans.ToArray();
    }

    /// <summary>
    /// Creates the hexagon scan.
    /// </summary>
    /// <param name="scanSetup">The scan setup.</param>
    /// <returns>Land XML scan setup</returns>
    [NotNull, Pure]
    private HexagonLandXMLScanSetupsScanSetup CreateHexagonScan(
      [NotNull] IScannerSetup scanSetup)
    {
      HexagonLandXMLScanSetupsScanSetup hexagonSetup =
        new HexagonLandXMLScanSetupsScanSetup();
      hexagonSetup.uniqueID = scanSetup.UniqueId;
      hexagonSetup.objectSetupID = ProcessTransformationArray(scanSetup.ParentIdArray);
      // Both bin groups are required. They are passed to CreateHexagonBinGroup as a two-item
      // array, vertical first and then horizontal, and end up in a single BinGroup element.
      Verify.AreEqual(scanSetup.HorizontalGroup != null, true);
      Verify.AreEqual(scanSetup.VerticalGroup != null, true);

      IBinGroup[] bins = new IBinGroup[2];
      bins[0] = scanSetup.VerticalGroup;
      bins[1] = scanSetup.HorizontalGroup;

      var xmlBinGroup = new HexagonLandXMLScanSetupsScanSetupBinGroup();
      CreateHexagonBinGroup(xmlBinGroup, bins);
      hexagonSetup.BinGroup = new[] { xmlBinGroup };

      return hexagonSetup;
    }
    #endregion
    #endregion
  }
}
