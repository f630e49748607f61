/*
 * Exports transformation sets as Trimble DC job files: a single set is written to the configured
 * file, and several sets each get their own file named after the set. For each set, records are
 * built from its ellipsoid, projection, datum and projected adjustments, followed by calibration
 * point pairs, and the list is handed to the DC writer in that order. Every record uses one linear
 * unit, chosen from the project's distance setting by the header builder, and angles are fixed to
 * decimal degrees. A set with no usable ellipsoid or projection is skipped without writing a file,
 * and the combined result reports whether any file was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Export.TrimbleDC
{
  /// <summary>
  /// Holds the target folder and file path; every record builder below is static and receives the
  /// units it needs as arguments.
  /// </summary>
  internal sealed class TrimbleDcFileExport : TrimbleDcFile
  {
    #region Fields

    /// <summary>
    /// Full path of the output file for a single-set export; when no file name is supplied this
    /// holds the folder path itself.
    /// </summary>
    private readonly string fileName;
    /// <summary>
    /// Output directory, which is required; per-set file names in multi-set exports are combined
    /// with it.
    /// </summary>
    private readonly string folder;

    #endregion

    public TrimbleDcFileExport(string fileName, string folder)
    {
      // An empty folder string is rejected with ArgumentNullException as well, not just null.
      if (string.IsNullOrEmpty(folder))
        throw new ArgumentNullException(nameof(folder));

      this.folder = folder;
      this.fileName = string.IsNullOrEmpty(fileName) ? folder : Path.Combine(folder, fileName);
    }

    /// <summary>
    /// Reads the filtered transformation sets from the catalog and exports them, returning one
    /// result for a single set or an aggregate for several.
    /// </summary>
    public override ExportResult Export(DataContext dataContext)
    {
      ExportResult exportResult = new ExportResult(folder, Resources.DataFormat_TrimbleDC)
      {
        DataFormat = Resources.DataFormat_TrimbleDC
      };

      List<TransformationSet> transformationSets = null;

      // The read operation is disposed as soon as the list is materialised, so the catalog is no
      // longer read while files are written.
      using (var operation = dataContext.Catalog.BeginRead())
      {
        transformationSets = dataContext.GetFiltered(operation.Get<TransformationSet>()).ToList();
      }

      // With no sets to export, the result names the format instead of a file and leaves
      // HasDataExported at its default.
      if (transformationSets?.Count == 0)
        return exportResult;

      // Per-set file names are used only when there is more than one set, so one set goes to the
      // configured fileName and, for example, three sets produce three separate .dc files in the
      // folder.
      List<ExportResult> results = ExportTransformationSets(transformationSets, dataContext, transformationSets.Count > 1).ToList();
      // A single set returns its own result directly rather than being wrapped in an aggregate.
      if (results.Count == 1)
        return results[0];

      // The aggregate counts as exported when at least one set wrote a file, even if others were
      // skipped.
      exportResult.HasDataExported = results.Any(r => r.HasDataExported);
      exportResult.AggregatedExportResults = results;
      return exportResult;
    }

    /// <summary>
    /// The Select is lazy, so no file is written until the caller enumerates it, which both callers
    /// do with ToList.
    /// </summary>
    private IEnumerable<ExportResult> ExportTransformationSets(IEnumerable<TransformationSet> transformationSets, DataContext dataContext, bool hasIndividualFileName)
    {
      return transformationSets.Select(transformationSet => ExportTransformationSet(transformationSet, dataContext, hasIndividualFileName));
    }

    /// <summary>
    /// Exports a caller-supplied list without catalog filtering; unlike Export, the aggregate
    /// result carries fileName and an empty list yields an aggregate with no child results.
    /// </summary>
    public override ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
    {
      ExportResult exportResult = new ExportResult(folder, fileName)
      {
        DataFormat = Resources.DataFormat_TrimbleDC
      };

      List<ExportResult> results = ExportTransformationSets(transformationSets, dataContext, transformationSets.Count > 1).ToList();
      if (results.Count == 1)
        return results[0];

      exportResult.HasDataExported = results.Any(r => r.HasDataExported);
      exportResult.AggregatedExportResults = results;
      return exportResult;
    }

    /// <summary>
    /// Builds and writes the DC records for one set; the record order here is the order in the
    /// written file.
    /// </summary>
    private ExportResult ExportTransformationSet(ITransformationSet transformationSet, DataContext dataContext, bool hasIndividualFileName)
    {
      // For multi-set exports the set name is made file-safe and given a .dc extension, so a set
      // named "Site/A" becomes "Site_A.dc" when '/' counts as an invalid character.
      var fileName1 = hasIndividualFileName ? Path.Combine(folder, FileUtils.ReplaceInvalidFileNameChars(transformationSet.Name, '_') + ".dc") : fileName;
      var result = new ExportResult(folder, fileName1) { DataFormat = Resources.DataFormat_TrimbleDC, HasDataExported = false };
      // Falls back to default unit settings when the project has no settings, so the header always
      // has units to normalise.
      var unitSettings = dataContext.ProjectSettings?.UnitSettings ?? new UnitSettings();
      var dcRecords = new List<IDcRecord>();

      // The header builder also decides the units used by every later record, so it must run
      // before any other record is created.
      var headerDcRecord = CreateHeaderRecord(unitSettings, out var linearUnit, out var angularUnit, out var temperatureUnit, out var pressureUnit);

      dcRecords.Add(headerDcRecord);
      dcRecords.Add(new JobRecord { DerivationCode = Resources.TrimbleRecordDerivationCode_Job_, JobName = transformationSet.Name });

      // Without an ellipsoid the set is abandoned here, so no file is written and HasDataExported
      // stays false.
      var localEllipsoidRecord = CreateLocalEllipsoidRecord(transformationSet, linearUnit);
      if (localEllipsoidRecord == null)
        return result;

      dcRecords.Add(localEllipsoidRecord);

      // A missing or unsupported projection also abandons the set before anything is written.
      var projectionRecord = CreateProjectionRecord(transformationSet, linearUnit, angularUnit);
      if (projectionRecord == null)
        return result;

      dcRecords.Add(projectionRecord);

      // A datum record is always produced, even with no Helmert3D parameters, in which case it
      // carries only WGS84 constants and DatumType.None.
      dcRecords.AddIfNotNull(CreateDatumRecord(transformationSet, linearUnit, angularUnit));

      // Horizontal and vertical adjustment records only come from the projected transformation, so
      // they are skipped for datum-only sets.
      if (transformationSet.ProjectedTransformation != null)
      {
        dcRecords.AddIfNotNull(CreateHorizontalAdjustRecord(transformationSet, linearUnit, angularUnit));
        dcRecords.AddIfNotNull(CreateVerticalAdjustRecord(transformationSet, linearUnit));
      }

      dcRecords.AddIfNotNull(CreateCoordinateSystemRecord(transformationSet));

      // Calibration point records go last, after the coordinate system record.
      AddCalibrationPointRecords(transformationSet, linearUnit, dcRecords);

      Models.TrimbleDC.Conversion.Write(dcRecords, fileName1);

      // Marks the result as exported only after the writer returned; an exception from Write
      // propagates to the caller.
      result.HasDataExported = true;
      return result;
    }

    /// <summary>
    /// Picks the control point pairs from the datum transformation when it exists, otherwise from
    /// the projected transformation, and appends records for each pair.
    /// </summary>
    private static void AddCalibrationPointRecords(ITransformationSet transformationSet, LinearUnit linearUnit, List<IDcRecord> dcRecords)
    {
      ICollection<IControlPointPair> controlPointPairs = null;

      if (transformationSet.DatumTransformation != null)
        controlPointPairs = transformationSet.DatumTransformation.ControlPointPairs;
      else if (transformationSet.ProjectedTransformation != null)
        controlPointPairs = transformationSet.ProjectedTransformation.ControlPointPairs;

      // With neither transformation there are no pairs, and the file carries no calibration
      // points.
      if (controlPointPairs == null)
        return;

      foreach (var controlPointPair in controlPointPairs)
      {
        AddCalibrationPointRecords(controlPointPair, linearUnit, dcRecords);
      }
    }

    /// <summary>
    /// Adds the GPS, grid and calibration records for one pair, or nothing at all if any of the
    /// three cannot be built, so the file never holds half a pair.
    /// </summary>
    private static void AddCalibrationPointRecords(IControlPointPair controlPointPair, LinearUnit linearUnit, List<IDcRecord> records)
    {
      if (controlPointPair == null || records == null || controlPointPair.SourcePoint == null || controlPointPair.DestinationPoint == null)
        return;

      // The source point must be a WGS84 position and the destination a local grid position;
      // otherwise the builders return null and the pair is dropped.
      var gpsPositionRecord = CreateGpsPositionRecord(controlPointPair.SourcePoint, linearUnit);
      if (gpsPositionRecord == null)
        return;

      var gridPositionRecord = CreateGridPositionRecord(controlPointPair.DestinationPoint, linearUnit);
      if (gridPositionRecord == null)
        return;

      var gpsCalibratingPointRecord = CreateGpsCalibrationPointRecord(controlPointPair, linearUnit);
      if (gpsCalibratingPointRecord == null)
        return;

      // Only the first pair that passes all checks adds an antenna height record, set to a true
      // height of zero, which then precedes every calibration point in the list.
      if (!records.OfType<GpsAntennaHeightRecord>().Any())
      {
        records.Add(new GpsAntennaHeightRecord
        {
          DerivationCode = Resources.TrimbleRecordDerivationCode_ANi_,
          AntennaMethod = AntennaMethod.True,
          Height = 0
        });
      }

      records.Add(gpsPositionRecord);
      records.Add(gridPositionRecord);
      records.Add(gpsCalibratingPointRecord);
    }

    /// <summary>
    /// Builds the coordinate system record, named after the set and carrying the datum name taken
    /// from the datum transformation, or from a two-step projected transformation's original datum
    /// name.
    /// </summary>
    private static IDcRecord CreateCoordinateSystemRecord(ITransformationSet transformationSet)
    {
      var coordinateSystemRecord = new CoordinateSystemRecord();
      coordinateSystemRecord.DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_;
      coordinateSystemRecord.CoordSystemOption = CoordSystemOption.None;
      if (transformationSet != null)
      {
        coordinateSystemRecord.SystemName = transformationSet.Name;
        coordinateSystemRecord.CoordSystemOption = CoordSystemOption.KeyedIn;
        // Falls back to an empty datum name when neither source gives one, so the record never
        // holds null.
        coordinateSystemRecord.DatumName =
          transformationSet.DatumTransformation?.Name ?? (transformationSet.ProjectedTransformation?.TransformationParam as Twostep)?.OriginalDatumTransformationName ?? string.Empty;
      }

      return coordinateSystemRecord;
    }

    /// <summary>
    /// Chooses the datum parameters, where a two-step projected transformation's datum part
    /// overrides the set's own datum transformation when both exist.
    /// </summary>
    private static DatumRecord CreateDatumRecord(ITransformationSet transformationSet, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      ITransformationParam transformationParam = null;
      if (transformationSet.DatumTransformation != null)
        transformationParam = transformationSet.DatumTransformation.TransformationParam;

      if (transformationSet.ProjectedTransformation != null)
      {
        if (transformationSet.ProjectedTransformation.TransformationParam is ITwostep twostep)
          transformationParam = twostep.DatumTransformation;
      }

      return CreateDatumRecord(transformationParam, linearUnit, angularUnit);
    }

    /// <summary>
    /// Fills a datum record from Helmert3D parameters; any other parameter type leaves only the
    /// WGS84 constants and DatumType.None.
    /// </summary>
    private static DatumRecord CreateDatumRecord(ITransformationParam transformationParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      var datumRecord = new DatumRecord();

      datumRecord.DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_;
      datumRecord.WGS84EllipsoidRadius = WGS84Ellipsoid.SemiMajorAxis.ToDistanceInUnit(linearUnit);
      // Stored as inverse flattening, so a flattening of 1/298.257223563 becomes 298.257223563.
      datumRecord.WGS84EllipsoidInverseFlattening = 1.0 / WGS84Ellipsoid.Flattening;
      datumRecord.DatumType = DatumType.None;

      var helmert3D = transformationParam as Helmert3D;
      if (helmert3D == null)
        return datumRecord;

      var rotation = helmert3D.Rotation;
      // The datum type is taken from the original rotation before the rotation origin is removed,
      // so a translation-only set is marked Translation even if the conversion yields a rotation.
      datumRecord.DatumType = rotation.IsNaN ? DatumType.Translation : DatumType.FullDatumParameters;

      // The record has no rotation origin, so the parameters are recomputed about the origin
      // before rotations and shifts are read.
      helmert3D = Base.Conversion.RemoveRotationOrigin(helmert3D);

      rotation = helmert3D.Rotation;
      if (!rotation.IsNaN)
      {
        datumRecord.RotationX = rotation.X.ToRawAngleInUnit(angularUnit);
        datumRecord.RotationY = rotation.Y.ToRawAngleInUnit(angularUnit);
        datumRecord.RotationZ = rotation.Z.ToRawAngleInUnit(angularUnit);
      }

      var shift = helmert3D.Shift;
      if (!shift.IsNaN)
      {
        datumRecord.TranslationX = shift.X.ToDistanceInUnit(linearUnit);
        datumRecord.TranslationY = shift.Y.ToDistanceInUnit(linearUnit);
        datumRecord.TranslationZ = shift.Z.ToDistanceInUnit(linearUnit);
      }

      // A NaN scale leaves ScalePPM at the record's default instead of writing NaN.
      if (double.IsNaN(helmert3D.Scale))
        return datumRecord;

      // Converts the scale into parts per million for the record's ScalePPM field.
      datumRecord.ScalePPM = PPM.ScaleToPPM(helmert3D.Scale);

      return datumRecord;
    }

    /// <summary>
    /// Builds the calibration record linking source and destination point names, with residuals
    /// taken from the destination residual vector.
    /// </summary>
    private static IDcRecord CreateGpsCalibrationPointRecord(IControlPointPair controlPointPair, LinearUnit linearUnit)
    {
      if (controlPointPair == null || controlPointPair.SourcePoint == null || controlPointPair.DestinationPoint == null)
        return null;

      var result = new GpsCalibrationPointRecord();
      result.DerivationCode = Resources.TrimbleRecordDerivationCode_RF_;

      result.SourcePointName = controlPointPair.SourcePoint.PointId;
      result.DestinationPointName = controlPointPair.DestinationPoint.PointId;
      result.Dimensions = ToDimensions(controlPointPair.ControlPointUsage);

      var destinationResidual = controlPointPair.DestinationResidual;
      // Horizontal residual is the planar length of X and Y, so a residual of 0.03 and 0.04 gives
      // 0.05 before unit conversion.
      result.ResidualHorizontal = System.Math.Sqrt(destinationResidual.X * destinationResidual.X + destinationResidual.Y * destinationResidual.Y).ToDistanceInUnit(linearUnit);
      // The square root of Z squared is the absolute vertical residual, so -0.12 becomes 0.12.
      result.ResidualVertical = System.Math.Sqrt(destinationResidual.Z * destinationResidual.Z).ToDistanceInUnit(linearUnit);

      var vector = controlPointPair.DestinationResidual;
      result.Residual3D = vector.Length().ToDistanceInUnit(linearUnit);

      return result;
    }

    /// <summary>
    /// Maps control point usage to the record's dimensions; any usage not listed becomes
    /// Dimensions.None.
    /// </summary>
    private static Dimensions ToDimensions(ControlPointUsage controlPointUsage)
    {
      switch (controlPointUsage)
      {
        case ControlPointUsage.Position:
          return Dimensions.Horizontal;
        case ControlPointUsage.Height:
          return Dimensions.Vertical;
        case ControlPointUsage.PositionAndHeight:
          return Dimensions.VerticalAndHorizontal;
        default:
          return Dimensions.None;
      }
    }

    /// <summary>
    /// Builds the horizontal adjustment from the Helmert2D position part of a one-step or two-step
    /// projected transformation, or returns null when there is none.
    /// </summary>
    private static IDcRecord CreateHorizontalAdjustRecord(ITransformationSet transformationSet, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      var transformationParam = transformationSet?.ProjectedTransformation?.TransformationParam;

      IHelmert2D helmert2D = null;
      if (transformationParam is ITwostep twostep)
        helmert2D = twostep.PositionTransformation as IHelmert2D;
      else if (transformationParam is IOnestep onestep)
        helmert2D = onestep.PositionTransformation as IHelmert2D;

      if (helmert2D == null)
        return null;

      var rotationOrigin = helmert2D.RotationOrigin;
      var shift = helmert2D.Shift;

      // X values go to north and Y to east; NaN origins, shifts and rotation become zero and a NaN
      // scale becomes one, so the record is always numeric.
      return new HorizontalAdjustRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        OriginNorth = rotationOrigin.IsNaN ? 0d : rotationOrigin.X.ToDistanceInUnit(linearUnit),
        OriginEast = rotationOrigin.IsNaN ? 0d : rotationOrigin.Y.ToDistanceInUnit(linearUnit),
        TranslationNorth = shift.IsNaN ? 0d : shift.X.ToDistanceInUnit(linearUnit),
        TranslationEast = shift.IsNaN ? 0d : shift.Y.ToDistanceInUnit(linearUnit),
        RotationAboutOrigin = double.IsNaN(helmert2D.Rotation) ? 0d : helmert2D.Rotation.ToRawAngleInUnit(angularUnit),
        ScaleFactor = double.IsNaN(helmert2D.Scale) ? 1d : helmert2D.Scale
      };
    }

    /// <summary>
    /// Builds an inclined-plane vertical adjustment, which needs both an Approx1D height part and a
    /// concrete Helmert2D position part.
    /// </summary>
    private static IDcRecord CreateVerticalAdjustRecord(ITransformationSet transformationSet, LinearUnit linearUnit)
    {
      var transformationParam = transformationSet?.ProjectedTransformation?.TransformationParam;

      Approx1D approx1D = null;
      Helmert2D helmert2D = null;
      if (transformationParam is ITwostep twostep)
      {
        approx1D = twostep.HeightTransformation as Approx1D;
        helmert2D = twostep.PositionTransformation as Helmert2D;
      }
      else if (transformationParam is IOnestep onestep)
      {
        approx1D = onestep.HeightTransformation as Approx1D;
        helmert2D = onestep.PositionTransformation as Helmert2D;
      }

      if (approx1D == null || helmert2D == null)
        return null;

      // The height parameters are converted using the position transformation before the plane
      // origin and slopes are read.
      approx1D = Base.Conversion.FromParallelToSequential(helmert2D, approx1D);

      var barycentre = approx1D.Barycentre;

      // A is written as the north slope and B as the east slope, both unitless, while the constant
      // C is converted to the linear unit; NaN values become zero.
      return new VerticalAdjustRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        VerticalAdjustment = VerticalAdjustment.InclinedPlane,
        OriginNorth = barycentre.IsNaN ? 0d : barycentre.X.ToDistanceInUnit(linearUnit),
        OriginEast = barycentre.IsNaN ? 0d : barycentre.Y.ToDistanceInUnit(linearUnit),
        SlopeNorth = double.IsNaN(approx1D.A) ? 0d : approx1D.A,
        SlopeEast = double.IsNaN(approx1D.B) ? 0d : approx1D.B,
        ConstantAdjustment = double.IsNaN(approx1D.C) ? 0d : approx1D.C.ToDistanceInUnit(linearUnit)
      };
    }

    /// <summary>
    /// Chooses the local ellipsoid: a two-step projected transformation supplies its own, a
    /// one-step one uses WGS84, and otherwise the set's ellipsoid is kept.
    /// </summary>
    private static IDcRecord CreateLocalEllipsoidRecord(ITransformationSet transformationSet, LinearUnit linearUnit)
    {
      IEllipsoid ellipsoid = transformationSet.Ellipsoid;

      var transformationParam = transformationSet.ProjectedTransformation?.TransformationParam;
      if (transformationParam is ITwostep twostep)
        ellipsoid = twostep.Ellipsoid;
      else if (transformationParam is IOnestep)
        ellipsoid = WGS84Ellipsoid;

      // A null ellipsoid, including a two-step transformation without one, makes the caller
      // abandon the whole set.
      if (ellipsoid == null)
        return null;

      return new LocalEllipsoidRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Radius = ellipsoid.SemiMajorAxis.ToDistanceInUnit(linearUnit),
        InverseFlattening = 1d / ellipsoid.Flattening
      };
    }

    /// <summary>
    /// Uses the set's projection unless a one-step or two-step projected transformation supplies
    /// one, which then takes priority.
    /// </summary>
    private static IDcRecord CreateProjectionRecord(ITransformationSet transformationSet, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      IProjectionParam projectionParam = transformationSet.Projection?.ProjectionParam;

      var transformationParam = transformationSet.ProjectedTransformation?.TransformationParam;
      if (transformationParam is ITwostep twostep)
        projectionParam = twostep.Projection;
      else if (transformationParam is IOnestep onestep)
        projectionParam = onestep.Projection;

      if (projectionParam == null)
        return null;

      return CreateProjectionRecord(projectionParam, linearUnit, angularUnit);
    }

    /// <summary>
    /// Dispatches on the projection parameter's interface; the tests run in this order and the
    /// first match wins, and an unmatched type returns null, which abandons the set.
    /// </summary>
    private static IDcRecord CreateProjectionRecord(IProjectionParam projectionParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      if (projectionParam == null)
        return null;

      if (projectionParam is IMercator mercator)
        return CreateMercatorProjectionRecord(mercator, linearUnit);
      if (projectionParam is ITransverseMercator transverseMercator)
        return CreateTransverseMercatorProjectionRecord(transverseMercator, linearUnit);
      if (projectionParam is IUtm utm)
        return CreateUtmProjectionRecord(utm, linearUnit);
      if (projectionParam is ILambert lambert)
        return CreateLambertProjectionRecord(lambert, linearUnit, angularUnit);
      if (projectionParam is ILambert2 lambert2)
        return CreateLambert2ProjectionRecord(lambert2, linearUnit, angularUnit);
      if (projectionParam is IObliqueMercator obliqueMercator)
        return CreateObliqueMercatorProjectionRecord(obliqueMercator, linearUnit, angularUnit);
      if (projectionParam is IPolarStereographic polarStereographic)
        return CreatePolarStereographicProjectionRecord(polarStereographic, linearUnit);
      if (projectionParam is ICassiniSoldner cassiniSoldner)
        return CreateCassiniSoldnerProjectionRecord(cassiniSoldner, linearUnit);
      if (projectionParam is IDoubleStereographic doubleStereographic)
        return CreateProjectionRecord(doubleStereographic, linearUnit);
      if (projectionParam is IRectifiedSkewedOrthometric rectifiedSkewedOrthometric)
        return CreateRectifiedSkewedOrthometricProjectionRecord(rectifiedSkewedOrthometric, linearUnit, angularUnit);
      if (projectionParam is ICustomized customized)
        return CreateProjectionRecord(customized);

      return null;
    }

    /// <summary>
    /// Maps customised projections to fixed DC projection types without parameters; the Denmark
    /// variants need the extended record to carry the area, and unknown kinds return null.
    /// </summary>
    private static IDcRecord CreateProjectionRecord(ICustomized customized)
    {
      var projectionRecord = new ProjectionRecord { DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_ };

      switch (customized.ProjectionKind)
      {
        case CustomizedProjectionKind.NewZealand:
          projectionRecord.Type = ProjectionType.NewZealandMapGrid;
          return projectionRecord;
        case CustomizedProjectionKind.Hungarian:
          projectionRecord.Type = ProjectionType.Hungarian;
          return projectionRecord;
        case CustomizedProjectionKind.Dutch:
          projectionRecord.Type = ProjectionType.RDStereographic;
          return projectionRecord;
        case CustomizedProjectionKind.DenmarkBornholm:
          return new ExtendedProjectionRecord
          {
            DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
            Type = ProjectionType.Denmark,
            ProjectionArea = ProjectionArea.Bornholm
          };
        case CustomizedProjectionKind.DenmarkJylland:
          return new ExtendedProjectionRecord
          {
            DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
            Type = ProjectionType.Denmark,
            ProjectionArea = ProjectionArea.Jutland
          };
        case CustomizedProjectionKind.DenmarkSjelland:
          return new ExtendedProjectionRecord
          {
            DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
            Type = ProjectionType.Denmark,
            ProjectionArea = ProjectionArea.Zeeland
          };
        case CustomizedProjectionKind.Krovak:
          projectionRecord.Type = ProjectionType.Krovak;
          return projectionRecord;
        default:
          return null;
      }
    }

    /// <summary>
    /// Origin longitude and latitude are always written in decimal degrees, while the orientation
    /// angle uses the export's angular unit.
    /// </summary>
    private static IDcRecord CreateRectifiedSkewedOrthometricProjectionRecord(IRectifiedSkewedOrthometric projectionParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      return new ExtendedProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.RectifiedSkewOrthomorphic,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        Orientation1 = projectionParam.Angle.ToRawAngleInUnit(angularUnit),
        ScaleFactor = projectionParam.Scale,
        OriginCenter = projectionParam.AngleKind == AngleKind.NaturalOrigin ? OriginCenter.Equator : OriginCenter.ProjectionCenter,
        AzimuthFormat = AzimuthFormat.Grid,
        Rectify = projectionParam.Rectify ? BooleanFormat.Yes : BooleanFormat.No
      };
    }

    private static IDcRecord CreateProjectionRecord(IDoubleStereographic projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.StereographicDouble,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = projectionParam.Scale
      };
    }

    private static IDcRecord CreateCassiniSoldnerProjectionRecord(ICassiniSoldner projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.CassiniSoldner,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees)
      };
    }

    private static IDcRecord CreatePolarStereographicProjectionRecord(IPolarStereographic projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.PolarStereographic,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = projectionParam.Scale
      };
    }

    /// <summary>
    /// The natural-origin form fits the plain record, while other angle kinds need the extended
    /// record to mark the origin as the projection centre.
    /// </summary>
    private static IDcRecord CreateObliqueMercatorProjectionRecord(IObliqueMercator projectionParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      ProjectionRecord projectionRecord;
      if (projectionParam.AngleKind == AngleKind.NaturalOrigin)
        projectionRecord = new ProjectionRecord();
      else
        projectionRecord = new ExtendedProjectionRecord { OriginCenter = OriginCenter.ProjectionCenter };

      projectionRecord.DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_;
      projectionRecord.Type = ProjectionType.ObliqueMercatorAngle;
      projectionRecord.OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit);
      projectionRecord.OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit);
      projectionRecord.Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees);
      projectionRecord.Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees);
      projectionRecord.Orientation1 = projectionParam.Angle.ToRawAngleInUnit(angularUnit);
      projectionRecord.ScaleFactor = projectionParam.Scale;
      return projectionRecord;
    }

    private static IDcRecord CreateLambertProjectionRecord(ILambert projectionParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.LambertConformalConic1Parallel,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = projectionParam.Scale
      };
    }

    /// <summary>
    /// The two standard parallels Phi1 and Phi2 go into the orientation fields, converted with the
    /// export's angular unit.
    /// </summary>
    private static IDcRecord CreateLambert2ProjectionRecord(ILambert2 projectionParam, LinearUnit linearUnit, AngularUnit angularUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.LambertConformalConic2Parallel,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        Orientation1 = projectionParam.Phi1.ToLatitudeInUnit(angularUnit),
        Orientation2 = projectionParam.Phi2.ToLatitudeInUnit(angularUnit)
      };
    }

    private static IDcRecord CreateTransverseMercatorProjectionRecord(ITransverseMercator projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.TransverseMercator,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        Latitude = projectionParam.Phi0.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = projectionParam.Scale
      };
    }

    /// <summary>
    /// Writes UTM as transverse Mercator with the standard UTM constants: a false easting of 500000
    /// and a scale factor of 0.9996.
    /// </summary>
    private static IDcRecord CreateUtmProjectionRecord(IUtm projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.TransverseMercator,
        OriginEast = 500000d.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.Hemisphere == Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South ? 1e+07.ToDistanceInUnit(linearUnit) : 0d,
        Longitude = ((projectionParam.ZoneNumber - 1) * 6d - 177d).ToLongitude(AngularUnit.DecimalDegrees).ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = 0.9996
      };
    }

    /// <summary>
    /// Mercator is written with a fixed scale factor of one and no origin latitude.
    /// </summary>
    private static IDcRecord CreateMercatorProjectionRecord(IMercator projectionParam, LinearUnit linearUnit)
    {
      return new ProjectionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_DATum_,
        Type = ProjectionType.Mercator,
        OriginEast = projectionParam.FalseE.ToDistanceInUnit(linearUnit),
        OriginNorth = projectionParam.FalseN.ToDistanceInUnit(linearUnit),
        Longitude = projectionParam.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        ScaleFactor = 1d
      };
    }

    /// <summary>
    /// Normalises the project units to those the DC format supports and returns them through the
    /// out parameters for the other builders.
    /// </summary>
    private static IDcRecord CreateHeaderRecord(IUnitSettings unitSettings, out LinearUnit linearUnit, out AngularUnit angularUnit, out TemperatureUnit temperatureUnit, out PressureUnit pressureUnit)
    {
      linearUnit = GetValidUnit(unitSettings.DistanceUnit);
      // Angles are always exported in decimal degrees, whatever the project settings say.
      angularUnit = AngularUnit.DecimalDegrees;
      temperatureUnit = GetValidUnit(unitSettings.TemperatureUnit);
      pressureUnit = GetValidUnit(unitSettings.PressureUnit);

      return new HeaderRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_Job_,
        VersionNumber = "<version>",
        Created = DateTime.Now,
        CoordinateOrder = Models.TrimbleDC.Enums.CoordinateOrder.NorthEastElevation,
        AngleDirection = AngleDirection.Clockwise,
        DistanceUnits = ToDistanceUnits(linearUnit),
        AngleUnits = ToAngleUnits(angularUnit),
        TemperatureUnits = ToTemperatureUnits(unitSettings.TemperatureUnit),
        PressureUnits = ToPressureUnits(pressureUnit)
      };
    }

    /// <summary>
    /// Any pressure unit other than millimetres or inches of mercury is exported as millibar.
    /// </summary>
    private static PressureUnit GetValidUnit(PressureUnit pressureUnit)
    {
      if (pressureUnit == PressureUnit.MillimeterOfMercury)
        return PressureUnit.MillimeterOfMercury;

      if (pressureUnit == PressureUnit.InchOfMercury)
        return PressureUnit.InchOfMercury;

      return PressureUnit.Millibar;
    }

    private static TemperatureUnit GetValidUnit(TemperatureUnit temperatureUnit)
    {
      return temperatureUnit == TemperatureUnit.Fahrenheit ? TemperatureUnit.Fahrenheit : TemperatureUnit.Celsius;
    }

    private static AngularUnit GetValidUnit(AngularUnit angularUnit)
    {
      if (angularUnit == AngularUnit.DecimalDegrees || angularUnit == AngularUnit.DecimalDMS)
        return AngularUnit.DecimalDegrees;

      return AngularUnit.Grads;
    }

    /// <summary>
    /// Inch and yard distances are exported in feet, US survey feet stay as they are, and every
    /// other unit falls back to metres, so a yard setting produces values and header units in feet.
    /// </summary>
    private static LinearUnit GetValidUnit(LinearUnit linearUnit)
    {
      switch (linearUnit)
      {
        case LinearUnit.Foot:
        case LinearUnit.Inch:
        case LinearUnit.Yard:
          return LinearUnit.Foot;
        case LinearUnit.UsSurveyFoot:
          return LinearUnit.UsSurveyFoot;
        default:
          return LinearUnit.Meter;
      }
    }

    private static AngleUnits ToAngleUnits(AngularUnit angularUnit)
    {
      return angularUnit == AngularUnit.DecimalDegrees ? AngleUnits.Degrees : AngleUnits.Grads;
    }

    private static DistanceUnits ToDistanceUnits(LinearUnit linearUnit)
    {
      if (linearUnit == LinearUnit.Foot)
        return DistanceUnits.Feet;

      if (linearUnit == LinearUnit.UsSurveyFoot)
        return DistanceUnits.UsFeet;

      return DistanceUnits.Meters;
    }

    private static PressureUnits ToPressureUnits(PressureUnit pressureUnit)
    {
      if (pressureUnit == PressureUnit.MillimeterOfMercury)
        return PressureUnits.MillimeterOfMercury;

      if (pressureUnit == PressureUnit.InchOfMercury)
        return PressureUnits.InchOfMercury;

      return PressureUnits.Millibar;
    }

    private static TemperatureUnits ToTemperatureUnits(TemperatureUnit temperatureUnit)
    {
      return temperatureUnit == TemperatureUnit.Fahrenheit ? TemperatureUnits.Fahrenheit : TemperatureUnits.Celsius;
    }

    /// <summary>
    /// Creates a GPS position for a control point, with no technical flags and an empty feature
    /// code.
    /// </summary>
    private static GpsPositionRecord CreateGpsPositionRecord(IControlPoint controlPoint, LinearUnit linearUnit)
    {
      return CreateGpsPositionRecord(
        controlPoint.PointId,
        controlPoint.Position,
        controlPoint.PointRole,
        TechnicalPointFlags.None,
        string.Empty,
        linearUnit);
    }

    /// <summary>
    /// Returns null for a missing or non-WGS84 position; the calibration pair that needed it is
    /// then dropped.
    /// </summary>
    private static GpsPositionRecord CreateGpsPositionRecord(string pointId, IPosition position, PointRole pointRole, TechnicalPointFlags technicalPointFlags, string codeId, LinearUnit linearUnit)
    {
      if (position == null)
        return null;

      if (!position.IsWGS84())
        return null;

      if (!position.IsWGS84Ellipsoidal())
      {
        // Cartesian WGS84 coordinates are converted to ellipsoidal on a new Position built from
        // the input rather than on the input instance, and a failed conversion returns null.
        position = new Position(position);
        if (!position.ConvertWGS84CartesianToEllipsoidal())
          return null;
      }

      double horizontalPrecision = 0, verticalPrecision = 0, positionPrecision = 0;
      // When the quality computation fails, both precisions are written as zero instead of partial
      // values.
      if (!position.Quality.ComputeCoordinateQuality(out horizontalPrecision, out verticalPrecision, out positionPrecision))
      {
        horizontalPrecision = 0;
        verticalPrecision = 0;
      }

      // Position X is written as latitude and Y as longitude, both in decimal degrees, while
      // height and precisions use the export's linear unit.
      var result = new GpsPositionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_RGps_,
        PointName = pointId,
        Latitude = position.X.ToLatitudeInUnit(AngularUnit.DecimalDegrees),
        Longitude = position.Y.ToLongitudeInUnit(AngularUnit.DecimalDegrees),
        EllipsoidalHeight = position.Z.ToDistanceInUnit(linearUnit),
        FeatureCode = codeId,
        GpsMethod = GpsMethod.UserInput,
        Classification = ToClassification(pointRole, technicalPointFlags),
        HorizontalPrecision = horizontalPrecision.ToDistanceInUnit(linearUnit),
        VerticalPrecision = verticalPrecision.ToDistanceInUnit(linearUnit)
      };

      return result;
    }

    /// <summary>
    /// Builds a GPS position from a technical point, using the first code instance's id as feature
    /// code, or null when it has none.
    /// </summary>
    private static GpsPositionRecord CreateGpsPositionRecord(ITechnicalPoint technicalPoint, LinearUnit linearUnit)
    {
      var pointId = technicalPoint.PointId();
      var position = technicalPoint.Position;
      var pointRole = technicalPoint.PointRole;
      var technicalPointFlags = technicalPoint.PointFlags;
      var codeId = technicalPoint.AbstractPoint?.CodeInstances?.FirstOrDefault()?.CodeId;
      return CreateGpsPositionRecord(pointId, position, pointRole, technicalPointFlags, codeId, linearUnit);
    }

    /// <summary>
    /// Only local grid positions qualify; the elevation is NaN unless the height is orthometric, so
    /// ellipsoidal heights are never written as grid elevations.
    /// </summary>
    private static GridPositionRecord CreateGridPositionRecord(string pointId, IPosition position, PointRole pointRole, TechnicalPointFlags technicalPointFlags, string codeId, LinearUnit unit)
    {
      if (position == null)
        return null;

      if (!position.IsLocalGrid())
        return null;

      var result = new GridPositionRecord
      {
        DerivationCode = Resources.TrimbleRecordDerivationCode_RGrid_,
        PointName = pointId,
        Northing = position.X.ToDistanceInUnit(unit),
        Easting = position.Y.ToDistanceInUnit(unit),
        Elevation = position.IsHeightOrthometric() ? position.Z.ToDistanceInUnit(unit) : double.NaN,
        FeatureCode = codeId,
        GpsMethod = GpsMethod.UserInput,
        Classification = ToClassification(pointRole, technicalPointFlags)
      };

      return result;
    }

    private static GridPositionRecord CreateGridPositionRecord(IControlPoint controlPoint, LinearUnit linearUnit)
    {
      return CreateGridPositionRecord(
        controlPoint.PointId,
        controlPoint.Position,
        controlPoint.PointRole,
        TechnicalPointFlags.None,
        String.Empty,
        linearUnit);
    }

    /// <summary>
    /// Grid counterpart of the technical point overload above, taking the feature code from the
    /// first code instance.
    /// </summary>
    private static GridPositionRecord CreateGridPositionRecord(ITechnicalPoint technicalPoint, LinearUnit linearUnit)
    {
      var technicalPointId = technicalPoint.PointId();
      var position = technicalPoint.Position;
      var pointRole = technicalPoint.PointRole;
      var pointFlags = technicalPoint.PointFlags;
      var codeId = technicalPoint.AbstractPoint?.CodeInstances?.FirstOrDefault()?.CodeId;

      return CreateGridPositionRecord(technicalPointId, position, pointRole, pointFlags, codeId, linearUnit);
    }

    /// <summary>
    /// Maps the point role to a DC classification by its integer value; roles outside the listed
    /// values and ranges become Normal.
    /// </summary>
    private static Classification ToClassification(PointRole pointRole)
    {
      var role = (int)pointRole;

      if (role == 110)
        return Classification.Averaged;

      if (role >= 120 && role <= 127)
        return Classification.Adjusted;

      if (role == 140 || (role >= 150 && role <= 152))
        return Classification.Control;

      return Classification.Normal;
    }

    /// <summary>
    /// The Staked flag replaces the role-based classification with Stakeout before the deletion
    /// check runs.
    /// </summary>
    private static Classification ToClassification(PointRole pointRole, TechnicalPointFlags technicalPointFlags)
    {
      var classificaiton = ToClassification(pointRole);

      if (technicalPointFlags.HasFlag(TechnicalPointFlags.Staked))
        classificaiton = Classification.Stakeout;

      // Without the RawDataDeleted flag the classification is returned unchanged.
      if (!technicalPointFlags.HasFlag(TechnicalPointFlags.RawDataDeleted))
        return classificaiton;

      // Deleted points map to the matching deleted classification, so a staked, deleted point
      // becomes DeletedStakeout and a deleted control point becomes DeletedControl.
      switch (classificaiton)
      {
        case Classification.Normal:
          return Classification.DeletedNormal;
        case Classification.Control:
          return Classification.DeletedControl;
        case Classification.Stakeout:
          return Classification.DeletedStakeout;
        case Classification.Adjusted:
          return Classification.DeletedAdjusted;
        case Classification.Averaged:
          return Classification.DeletedAveraged;
        default:
          return classificaiton;
      }
    }
  }
}
