namespace Alrinor.Sprout.Data.LandXml.Import
{
  using Alrinor.Sprout.Data.LandXml;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using Alrinor.Sprout.Data.LandXml.V10;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Dom.Data;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Workspace;
  using NLog;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Geomatics.Contracts;
  using AutoMapper;
  using Alrinor.Sprout.Dom.Extended;

  /// <summary>
  ///   Implements an importer of Land XML format files.
  /// </summary>
  internal sealed partial class LandXml10FileImport : LandXmlFileImport
  {
    #region Fields

    /// <summary>
    /// The raw land xml
    /// </summary>
    private readonly LandXML rawLandXml;

    private readonly Dictionary<string, GPSSetup> landXmlGPSSetups;

    #endregion

    /// <summary>
    ///   Initializes a new instance of the <see cref="LandXml10FileImport"/> class.
    /// </summary>
    /// <param name="rawLandXml">The raw land xml.</param>
    /// <param name="stream">The stream.</param>
    /// <param name="inputFile">The input file.</param>
    /// <exception cref="ArgumentNullException">rawLandXml</exception>
    /// <exception cref="ArgumentNullException">stream</exception>
    /// <exception cref="ArgumentNullException">inputFile</exception>
    public LandXml10FileImport(LandXML rawLandXml, Stream stream, string inputFile)
      : base(stream)
    {
      // Created before the argument checks so the field is set even when construction fails part
      // way.
      this.landXmlGPSSetups = new Dictionary<string, GPSSetup>();
      if (rawLandXml == null)
      {
        throw new ArgumentNullException("rawLandXml");
      }

      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      if (string.IsNullOrEmpty(inputFile))
      {
        throw new ArgumentNullException("inputFile");
      }

      FilePath = inputFile;
      DataSource = new DataSource()
      {
        Name = Path.GetFileName(inputFile)
      };

#if OTHER_DOMAIN_VERSION
      DataSource.Names.Add(DataSource.Name, NameType.File);
#endif
      DataSource.Version = Version10;
      // A file without an Application element leaves all the export flags at their defaults, so it
      // is treated as coming from third-party software.
      var application = rawLandXml.Items.OfType<Alrinor.Sprout.Data.LandXml.V10.Application>().FirstOrDefault();
      if (application != null)
      {
        // Author is optional; when absent the company and creator are passed on as empty strings
        // rather than null.
#if OTHER_DOMAIN_VERSION
        var author = application.Items == null ? null : application.Items.OfType<Author>().FirstOrDefault();
#endif
        var description = string.Empty;
        var name = string.Empty;
#if OTHER_DOMAIN_VERSION
        if (author != null)
        {
          description = author.company;
          name = author.createdBy;
        }
#endif

#if OTHER_DOMAIN_VERSION
        IsAlrinorExport = IsAlrinorApplication(application.name, description, name);
#endif
        // The Alrinor checks differ in their inputs: this one compares the application description
        // against the author company, so it and IsAlrinorExport can disagree for the same file.
#if OTHER_DOMAIN_VERSION
        IsLatestAlrinorExport = IsAlrinorApplication(application.name, application.desc, description);
#endif
#if OTHER_DOMAIN_VERSION
        IsFlexLineExport = AlrinorSoftware.Contains(DataSource?.Name ?? string.Empty, Properties.Resources.IDS_FLEXLINENETNTRIPCOMPANY);
#endif
#if OTHER_DOMAIN_VERSION
        CanCreateInfrastructureFromBreaklines = CanCreateInfrastructureFromBreakLinesInternal(application.desc, description, name);
#endif
      }

      // Heights from Alrinor exports are read as spheroid (ellipsoidal) distances; every other
      // source, including a file with no Application element, is read as geoid heights.
#if OTHER_DOMAIN_VERSION
      this.VerticalDistanceKind = IsAlrinorExport ? VerticalDistanceKind.Spheroid : VerticalDistanceKind.Geoid;
#endif

      var project = rawLandXml.Items.OfType<Project>().FirstOrDefault();
      var projectDescription = project == null ? string.Empty : project.desc;
      // The workspace description is only replaced when the project actually carries a non-empty
      // description.
      if (!string.IsNullOrEmpty(projectDescription))
      {
        DataSource.Description = project.desc;
      }

      this.rawLandXml = rawLandXml;
    }


    /// <summary>
    /// Imports the data from a land XML file.
    /// </summary>
    /// <param name="context">The context.</param>
    public void Import(DataContext context)
    {
#if OTHER_DOMAIN_VERSION
      this.Options = context as LandXmlImportOptions;
#endif
      this.DetermineUnits();
      this.DetermineCRS();

      // The import catalog is disposed after all Put calls, so every entity must be written inside
      // this block.
      using (var catalog = this.BeginImport(context))
      {
        // Points are created before surveys, lines and areas because those refer to points by
        // name.
        CreatePoints();

        CreateTPSSurvey();
        CreateGPSSurvey();
        CreateLines();
        CreateAreas();
        this.CreateInfrastructures(context);
        this.EnsureQualitySet(context);
#if OTHER_DOMAIN_VERSION
        CreateFreeCodes();
#endif

        // The coordinate system is written first so that later entities are stored against it;
        // points are put after surveys and lines so references made during creation are resolved.
        this.PutCoordinateSystem(catalog);
        this.PutTPSSurvey(catalog);
        this.PutLines(catalog);
        this.PutAreas(catalog);
        this.PutSurfaces(catalog);
        this.PutCodeLookupTable(catalog);
        this.PutFreeCodes(catalog);
        this.PutGNSSSurvey(catalog);
        this.PutPoints(catalog);
        this.PutAlignments(catalog);
        this.PutInfrastructures(catalog);
        this.PutModifiedExistingEntities(catalog);
      }

    }

    /// <summary>
    /// The setup id is looked up in order of preference: the group's own setupID, then the first
    /// backsight's occupied point, then the first reduced observation's start point, then the first
    /// raw observation with a non-empty occupied point. It stays null or empty when none of these
    /// supply one.
    /// </summary>
    private static string DetermineSetupID(object observationGroup)
    {
      string setupID = ((ObservationGroup)observationGroup).setupID;
      if (string.IsNullOrEmpty(setupID))
      {
        var backSight = ((ObservationGroup)observationGroup).Items.OfType<Backsight>().FirstOrDefault();
        if (backSight != null)
        {
          setupID = backSight.occupyPoint;
        }
      }
      if (string.IsNullOrEmpty(setupID))
      {
        var observation = ((ObservationGroup)observationGroup).Items.OfType<ReducedObservation>().FirstOrDefault();
        if (observation != null)
        {
          setupID = observation.from;
        }
      }
      if (string.IsNullOrEmpty(setupID))
      {
        foreach (var observation in ((ObservationGroup)observationGroup).Items.OfType<RawObservation>())
        {
          setupID = observation.occupyPoint;
          if (!string.IsNullOrEmpty(setupID))
          {
            break;
          }
        }
      }

      return setupID;
    }

    /// <summary>
    /// Converts to Boundarykind.
    /// </summary>
    /// <param name="bndType">Type of the BND.</param>
    /// <returns></returns>
    private static BoundaryKind ToBoundaryKind(surfBndType bndType)
    {
      switch (bndType)
      {
        case surfBndType.outer:
          return BoundaryKind.Outer;

        case surfBndType.@void:
          return BoundaryKind.Void;

        case surfBndType.island:
          return BoundaryKind.Island;
      }

      return BoundaryKind.Unknown;
    }

    /// <summary>
    ///   Gets the <see cref="DateTime"/> value of a LandXml <see cref="PointType"/> instance.
    /// </summary>
    /// <param name="pointType">The point instance.</param>
    /// <returns>The date of the point. If the parameter is null, a <see cref="DateTime"/> with value of 0 is returned.</returns>
    private static DateTime ToDateTime(PointType pointType)
    {
      // A missing point yields DateTime tick zero rather than null; timestamps are always marked
      // Local without conversion.
      return pointType == null ? new DateTime(0, DateTimeKind.Local) : DateTime.SpecifyKind(pointType.timeStamp, DateTimeKind.Local);
    }

    /// <summary>
    /// Gets the <see cref="PointRole"/> of a LandXml <see cref="PointType"/> instance.
    /// </summary>
    /// <param name="pointType">The point instance.</param>
    /// <returns>The role the point.</returns>
    private static PointRole ToPointRole(PointType pointType)
    {
      if (pointType == null)
      {
        return PointRole.Unknown;
      }

      switch (pointType.role)
      {
        case surveyRoleType.controlpoint:
          return PointRole.ControlPoint;

        // User-entered points are treated the same as measured points.
        case surveyRoleType.userenteredpoint:
        case surveyRoleType.measured:
          return PointRole.Measured;

        case surveyRoleType.calculated:
          return PointRole.ComputedPoint;

        default:
          return PointRole.Unknown;
      }
    }

#if OTHER_DOMAIN_VERSION
    /// <summary>
    /// Creates the curves.
    /// </summary>
    /// <param name="coordGeom">The coord geom.</param>
    /// <param name="coordGeomKind">Kind of the coord geom.</param>
    /// <returns></returns>
    private IEnumerable<CurveInfo> CreateCurves(CoordGeom coordGeom, Base.CoordGeomKind coordGeomKind)
    {

      // A tolerance or minimum length of zero or less disables that limit; with both disabled no
      // limiter is created and elements are not limited.
#if OTHER_DOMAIN_VERSION
      var limitFrequency = this.Options != null && this.Options.TessellationTolerance > 0;
#endif
#if OTHER_DOMAIN_VERSION
      var limitLength = this.Options != null && this.Options.MinimumLineLength > 0;
#endif
#if OTHER_DOMAIN_VERSION
      var allowedFrequency = limitFrequency ? this.Options.TessellationTolerance : double.MaxValue;
#endif
#if OTHER_DOMAIN_VERSION
      var allowedLength = limitLength ? this.Options.MinimumLineLength : 0.0;
#endif
#if OTHER_DOMAIN_VERSION
      var tesselationLimiter = limitFrequency || limitLength ? this.GetTesselationLimiter(limitFrequency, allowedFrequency, limitLength, allowedLength) : null;
#endif

      // Element numbers are one-based positions in the original item list, so skipped unsupported
      // elements still leave gaps in the numbering.
      for (var i = 0; i < coordGeom.Items.Length; i++)
      {
        var line = coordGeom.Items[i] as Line;
        if (line != null)
        {
#if OTHER_DOMAIN_VERSION
          yield return this.CreateLine(line, coordGeomKind, i + 1, tesselationLimiter);
#endif
          continue;
        }

        var curve = coordGeom.Items[i] as Curve;
        if (curve != null)
        {
#if OTHER_DOMAIN_VERSION
          yield return this.CreateCurve(curve, coordGeomKind, i + 1, tesselationLimiter);
#endif
          continue;
        }

        var spiral = coordGeom.Items[i] as Spiral;
        if (spiral != null)
        {
#if OTHER_DOMAIN_VERSION
          yield return this.CreateSpiral(spiral, coordGeomKind, i + 1, tesselationLimiter);
#endif
        }
      }
    }
#endif

    /// <summary>
    /// Creates points by the cg points collection.
    /// </summary>
    /// <param name="cgPoints">List of cg points.</param>
    /// <exception cref="ArgumentNullException">cgPoints</exception>
    private void CreatePoints(IEnumerable<CgPoints> cgPoints)
    {
      if (cgPoints == null)
      {
        throw new ArgumentNullException("cgPoints");
      }

      // The list is copied before iterating because GetCgPoints receives the list and may add
      // nested blocks to it.
      var points = cgPoints.ToList();
      foreach (var items in points.ToList())
      {
        this.GetCgPoints(items, points);
      }

      // Create technical points first.
      foreach (var item in points.Where((pointBlock) => pointBlock.pntRef == null))
      {
        TechnicalPoint point = null;
        // Points whose object id already exists in the workspace are not recreated, so
        // re-importing the same file does not duplicate them.
#if OTHER_DOMAIN_VERSION
        foreach (var cgPoint in item.CgPoint.Where((cg) => !this.ExistingPointsIds.Contains(cg.oID)))
        {
          TechnicalPoints.AddChecked(cgPoint.name, point = this.CreateTechnicalPoint(cgPoint));
        }
#endif

        var breakFurtherProcessingDueToPointFeatureCollisionInsideACgPoints = false;
        // Only a single-point block has its feature codes attached directly; point still holds the
        // last created point, so it is null when every point in the block already existed.
#if OTHER_DOMAIN_VERSION
        if (item.Feature != null && item.CgPoint.Length == 1 && point != null)
        {
          breakFurtherProcessingDueToPointFeatureCollisionInsideACgPoints = ProcessPointCodes(point, item.Feature.FirstOrDefault(f => f.code == "Point").ToDictionary());
        }
#endif

        // When attaching the feature reports a collision, the ordinary code processing is skipped
        // so the point is not coded twice.
        if (breakFurtherProcessingDueToPointFeatureCollisionInsideACgPoints == false)
        {
#if OTHER_DOMAIN_VERSION
          this.ProcessPointCodes(item.CgPoint.Where((p) => !this.ExistingPointsIds.Contains(p.oID)).Select((p) => this.CreateCode(p)));
#endif
        }
      }
    }

    /// <summary>
    /// Creates the points.
    /// </summary>
    private void CreatePoints()
    {

      // First pull all cg points at first level.
      this.CreatePoints(rawLandXml.Items.OfType<CgPoints>());

      // Create points in Survey intruments.
#if OTHER_DOMAIN_VERSION
      var surveys = rawLandXml.Items.OfType<Survey>().Where((survey) => survey.Item is M3Setup || survey.Item is GPSSetup);
#endif
#if OTHER_DOMAIN_VERSION
      foreach (var survey in surveys)
      {
        this.CreatePoints(survey.Items.OfType<CgPoints>());
      }
#endif
    }
    /// <summary>
    /// Creates the position.
    /// </summary>
    /// <param name="pointType">Type of the point.</param>
    /// <returns></returns>
    private Position CreatePosition(PointType pointType)
    {
      Position position = null;
      // A point without coordinate text gets no position and the caller receives null.
#if OTHER_DOMAIN_VERSION
      if (!string.IsNullOrEmpty(pointType.Items))
      {
        position = this.ParsePointTypeCoords((string)pointType.Items);
      }
#endif

      return position;
    }
  }
}
