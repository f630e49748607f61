/*
 * Reads a text file holding one or more geodetic data sheets line by line and turns each sheet
 * into a TechnicalPoint stored in the catalog. A header line starts a new point, and later lines
 * fill in its abstract point, note, annotations, latitude/longitude and height; the note,
 * annotations and coordinates each take the first matching line. Points with the same id share one
 * AbstractPoint, taken from a cache that BeginImport seeds from the catalog. The cache lives on
 * the instance and is never cleared. Points that got X and Y are written with a single Put at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Legacy.Import.Ngs
{
  internal sealed class DSDataSheetFileImport
  {
    /// <summary>
    /// Matched as a case-insensitive prefix; every line between two such headers belongs to one
    /// sheet.
    /// </summary>
    internal const string DataSheetHeader = "1        National Geodetic Survey,   Retrieval Date =";
    private const string DesignationKey = "<designation>";
    private const string PidKey = "<pid>";
    /// <summary>
    /// Prepended to the id a point had before an option-driven id switch, so the replaced id stays
    /// visible in Note or Annotation1.
    /// </summary>
    private const string FormerPointIdPrefix = "<former id> ";
    private const string PidPrefix = "<pid> ";
    private const string AlternateIdKey = "<alternate id>";
    private const string AlternateIdPrefix = "<alternate id> ";
    private const string Annotation2Key = "<annotation 2>";
    private const string Annotation2Prefix = "<annotation 2> ";
    private const string Annotation3Key = "<annotation 3>";
    private const string Annotation3Prefix = "<annotation 3> ";
    private const string Annotation4Key = "<annotation 4>";
    /// <summary>
    /// Unlike the other annotations, Annotation4 is stored under this label rather than under its
    /// own key text.
    /// </summary>
    private const string Annotation4Prefix = "Line order: ";
    private const string PositionKey = "<position>";
    private const string HeightKey = "<height>";
    private const string FeetKey = "<feet>";
    /// <summary>
    /// Greedy, so it matches from the first "(" to the last ")". For example, "12 30 15.5(N)"
    /// becomes "12 30 15.5 " before DMS parsing.
    /// </summary>
    private static readonly Regex AbbreviationPattern;
    /// <summary>
    /// Maps a point id to its AbstractPoint, so sheets with equal ids share one instance.
    /// </summary>
    private readonly Dictionary<string, AbstractPoint> abstractPoints;
    private readonly string fileName;

    static DSDataSheetFileImport()
    {
      AbbreviationPattern = new Regex("\\(.*\\)");
    }

    public DSDataSheetFileImport(string fileName)
    {
      abstractPoints = new Dictionary<string, AbstractPoint>();
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException(nameof (fileName));
      this.fileName = fileName;
    }

    public ImportResult Import(DataContext dataContext)
    {
      if (dataContext == null)
        throw new ArgumentNullException("dataContext");
      // Without data sheet options the designation is the id, so pid and alternate id lines are
      // only recorded in Note and Annotation1.
      INGSDataSheetImportOptions dataSheetImportOptions = dataContext.Options as INGSDataSheetImportOptions ?? new NGSDataSheetImportOptions()
      {
        PointIdSourceKind = NGSDataSheetPointIdSourceKind.Designation
      };
      ImportResult importResult = new ImportResult();
      DataSource dataSource = new DataSource();
      dataSource.Name = Path.GetFileName(fileName);
      dataSource.OriginalFilename = fileName;
      dataSource.DataFormat = "NGS DataSheet";
      importResult.DataSource = (IDataSource) dataSource;
      List<TechnicalPoint> technicalPointList = new List<TechnicalPoint>();
      // BeginImport must run before any GetOrCreateAbstractPoint call, so ids already in the
      // catalog are reused instead of created again.
      using (ICatalogOperationUnit operationUnit = BeginImport(dataContext))
      {
        using (StreamReader streamReader = new StreamReader(fileName))
        {
          // Stays null until the first header, so lines before it are skipped.
          TechnicalPoint technicalPoint = (TechnicalPoint) null;
          while (!streamReader.EndOfStream)
          {
            string line = streamReader.ReadLine();
            if (string.IsNullOrEmpty(line))
              continue;
            if (line.StartsWith(DSDataSheetFileImport.DataSheetHeader, StringComparison.InvariantCultureIgnoreCase))
            {
              // The previous sheet is kept only if its latitude and longitude were parsed.
              if (technicalPoint != null && technicalPoint.HasXY())
                technicalPointList.Add(technicalPoint);
              technicalPoint = new TechnicalPoint();
              technicalPoint.DataSource = (IDataSource) dataSource;
              technicalPoint.PointRole = PointRole.ControlFixed3D;
              // X, Y and Z start as NaN and are filled in by the position and height lines below.
              technicalPoint.Position = new Position((ICoordinateReferenceSystem) new Alrinor.Sprout.Dom.CoordinateReferenceSystem(Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalEllipsoid), double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
              technicalPoint.Info = (IPointInfo) new PointInfo();
              continue;
            }
            if (technicalPoint == null)
              continue;
            // Until a designation line is seen, every other line of the sheet is ignored. Each
            // value is read from character 24 on.
            if (technicalPoint.AbstractPoint == null)
            {
              if (line.Contains(DesignationKey, StringComparison.InvariantCultureIgnoreCase))
              {
                string abstractPointId = line.Substring(24).Trim();
                technicalPoint.AbstractPoint = GetOrCreateAbstractPoint(abstractPointId);
              }
              continue;
            }
            if (string.IsNullOrEmpty(technicalPoint.Info.Note) && line.Contains(PidKey, StringComparison.InvariantCultureIgnoreCase))
            {
              string pid = line.Substring(24).Trim();
              // Only with the PermanentIdentifier option and a non-empty pid does the pid become
              // the point id, with the designation kept in Note. Because Note is now set, later
              // pid lines are skipped.
              if (!string.IsNullOrEmpty(pid) && dataSheetImportOptions.PointIdSourceKind == NGSDataSheetPointIdSourceKind.PermanentIdentifier)
              {
                technicalPoint.Info.Note = FormerPointIdPrefix + technicalPoint.PointId();
                technicalPoint.AbstractPoint = GetOrCreateAbstractPoint(pid);
              }
              else
              {
                technicalPoint.Info.Note = PidPrefix + pid;
              }
              continue;
            }
            if (string.IsNullOrEmpty(technicalPoint.Info.Annotation1) && line.Contains(AlternateIdKey, StringComparison.InvariantCultureIgnoreCase))
            {
              string historicalPointId = line.Substring(24).Trim();
              // Like the pid branch, but driven by the Historical option. If the pid already
              // replaced the id, the former id recorded here is the pid.
              if (!string.IsNullOrEmpty(historicalPointId) && dataSheetImportOptions.PointIdSourceKind == NGSDataSheetPointIdSourceKind.Historical)
              {
                technicalPoint.Info.Annotation1 = FormerPointIdPrefix + technicalPoint.PointId();
                technicalPoint.AbstractPoint = GetOrCreateAbstractPoint(historicalPointId);
              }
              else
              {
                technicalPoint.Info.Annotation1 = AlternateIdPrefix + historicalPointId;
              }
              continue;
            }
            if (string.IsNullOrEmpty(technicalPoint.Info.Annotation2) && line.Contains(Annotation2Key, StringComparison.InvariantCultureIgnoreCase))
            {
              technicalPoint.Info.Annotation2 = Annotation2Prefix + line.Substring(24).Trim();
              continue;
            }
            if (string.IsNullOrEmpty(technicalPoint.Info.Annotation3) && line.Contains(Annotation3Key, StringComparison.InvariantCultureIgnoreCase))
            {
              technicalPoint.Info.Annotation3 = Annotation3Prefix + line.Substring(24).Trim();
              continue;
            }
            if (string.IsNullOrEmpty(technicalPoint.Info.Annotation4) && line.Contains(Annotation4Key, StringComparison.InvariantCultureIgnoreCase))
            {
              technicalPoint.Info.Annotation4 = Annotation4Prefix + line.Substring(24).Trim();
              continue;
            }
            if (!technicalPoint.Position.HasXY() && line.Contains(PositionKey, StringComparison.InvariantCultureIgnoreCase))
            {
              double result1;
              double result2;
              // Latitude is read from characters 31–48 and longitude from 50–67. X holds the
              // latitude and Y the longitude.
              if (Latitude.TryParse(DSDataSheetFileImport.AbbreviationPattern.Replace(line.Substring(31, 18).Trim(), " "), DMSKind.DegreesMinutesSeconds, (IFormatProvider) CultureInfo.InvariantCulture, out result1)
                && Longitude.TryParse(DSDataSheetFileImport.AbbreviationPattern.Replace(line.Substring(50, 18).Trim(), " "), DMSKind.DegreesMinutesSeconds, (IFormatProvider) CultureInfo.InvariantCulture, out result2))
              {
                technicalPoint.Position.X = result1;
                technicalPoint.Position.Y = result2;
              }
              else
              {
                // A position that fails to parse drops the whole sheet. The remaining lines are
                // skipped until the next header.
                technicalPoint = (TechnicalPoint) null;
              }
              continue;
            }
            // Height comes from characters 31–40. A failed parse leaves Z unset, so a later height
            // line in the same sheet can still supply it.
            if (!technicalPoint.Position.HasZ() && line.Contains(HeightKey, StringComparison.InvariantCultureIgnoreCase))
            {
              double num1;
              if (double.TryParse(line.Substring(31, 10).Trim(), NumberStyles.Number, (IFormatProvider) CultureInfo.InvariantCulture, out num1))
              {
                // Heights on a line mentioning feet are converted from US survey feet by
                // ToDistance before they are stored.
                if (line.Contains(FeetKey, StringComparison.InvariantCultureIgnoreCase))
                  num1 = num1.ToDistance(LinearUnit.UsSurveyFoot);
                technicalPoint.Position.Z = num1;
              }
            }
          }
          // The last sheet has no following header, so it is committed here.
          if (technicalPoint != null && technicalPoint.HasXY())
            technicalPointList.Add(technicalPoint);
          // If no sheet produced a position, nothing is written and HasDataImported keeps its
          // initial value.
          if (technicalPointList.Count > 0)
          {
            operationUnit.Put<TechnicalPoint>((IEnumerable<TechnicalPoint>) technicalPointList, false);
            importResult.HasDataImported = true;
          }
        }
      }
      return importResult;
    }

    /// <summary>
    /// Opens a read-write unit and loads every stored AbstractPoint into the cache. TryAdd keeps
    /// the first one when ids repeat. The caller owns the returned unit and disposes it through its
    /// using block.
    /// </summary>
    private ICatalogOperationUnit BeginImport(DataContext dataContext)
    {
      if (dataContext == null)
        throw new ArgumentNullException(nameof (dataContext));
      ICatalogOperationUnit catalogOperationUnit = dataContext.Catalog.BeginReadWrite();
      ((IEnumerable<AbstractPoint>) catalogOperationUnit.Get<AbstractPoint>()).ForEach<AbstractPoint>((Action<AbstractPoint>) (e =>
      {
        Alrinor.Sprout.Extensions.DictionaryExtensions.TryAdd<string, AbstractPoint>((IDictionary<string, AbstractPoint>) this.abstractPoints, e.PointId, e);
      }));
      return catalogOperationUnit;
    }

    /// <summary>
    /// Returns the cached AbstractPoint for the id, or creates one and caches it so later sheets
    /// with the same id get the same object.
    /// </summary>
    private AbstractPoint GetOrCreateAbstractPoint(string pointId)
    {
      AbstractPoint abstractPoint;
      if (!this.abstractPoints.TryGetValue(pointId, out abstractPoint))
      {
        abstractPoint = new AbstractPoint(pointId);
        abstractPoints.Add(pointId, abstractPoint);
      }
      return abstractPoint;
    }
  }
}
