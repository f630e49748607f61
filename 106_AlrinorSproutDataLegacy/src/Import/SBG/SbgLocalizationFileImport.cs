/*
 * Turns a Localization read from an SBG file into one TransformationSet, which is either stored in
 * a data context's catalog or handed back to the caller. The constructor reads the file. Import
 * and ImportTransformationSet each open a read-write catalog unit through BeginImport, which
 * caches the catalog's existing CSCS models, geoid models and transformation sets. Each then calls
 * DetermineCoordinateSystemComponents to build the set from the ellipsoid, projection, datum,
 * local and geoid records. ProcessCoordinateSystemComponents then swaps components for catalog
 * instances where they match, and the set is put or returned unless an equal set already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace.Properties;
using TransformationSetExtensions = Alrinor.Sprout.Dom.TransformationSetExtensions;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Import.SBG
{
  /// <summary>
  /// Provides import of a SBG Localization file.
  /// </summary>
  internal sealed class SbgLocalizationFileImport : SbgLocalizationFile
  {
    #region Fields

    /// <summary>
    /// Logger instance for logging.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Stores all existing CSCS Models from the Database for later usage.
    /// </summary>
    private readonly List<ICscsModel> existingCscsModels;

    /// <summary>
    /// Stores all existing Geoid Models from the Database for later usage.
    /// </summary>
    private readonly List<IGeoidModel> existingGeoidModels;

    /// <summary>
    /// Stores all existing Transformation Sets from the Database for later usage.
    /// </summary>
    private readonly List<ITransformationSet> existingTransformationSets;

    /// <summary>
    /// Stores the filename of the SBG Localization file being imported.
    /// </summary>
    private readonly string fileName;

    /// <summary>
    /// Stores the Localization content, after it has been loaded.
    /// </summary>
    private readonly Localization localization;

    /// <summary>
    /// Stores the parsed transformation set.
    /// </summary>
    private TransformationSet transformationSet;
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SbgLocalizationFileImport" /> class.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    public SbgLocalizationFileImport(string fileName)
    {
      // The three caches start empty and are filled by BeginImport. GetGeoidModel and the
      // duplicate checks read the geoid and transformation set lists.
      this.existingCscsModels = new List<ICscsModel>();
      this.existingGeoidModels = new List<IGeoidModel>();
      this.existingTransformationSets = new List<ITransformationSet>();

      // IsNullOrEmpty rejects an empty string with the same ArgumentNullException as null. The
      // caches above already exist by the time it throws.
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      this.fileName = fileName;
      // The file is read in the constructor, so any failure of Localization.Read surfaces when the
      // importer is created, before any catalog unit is opened. Every later step works on this
      // in-memory Localization.
      this.localization = Localization.Read(this.fileName);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Imports the entities.
    /// </summary>
    /// <param name="dataContext">The data context.</param>
    /// <param name="dataSource">The data source.</param>
    /// <returns>The import result.</returns>
    public override ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
    {
      // A missing context gives a null result instead of an exception. Past this point,
      // BeginImport would throw ArgumentNullException for it.
      if (dataContext == null)
      {
        return null;
      }

      // A fresh DataSource describes this file on each call. Name is the bare file name, so a path
      // ending in site.cal gives site.cal, while OriginalFilename keeps the path as passed.
      // PutCoordinateSystems adds it as an owner of the stored set.
      this.DataSource = new DataSource
      {
        Name = Path.GetFileName(this.fileName),
        OriginalFilename = this.fileName,
        DataFormat = Resources.Import_format_sbg
      };

      // The result is captured by the gatherer below, which is the only place in Import that sets
      // HasDataImported.
      var importResult = new ImportResult
      {
        DataSource = this.DataSource
      };

      // This callback is installed on the catalog's operation-unit provider and is how Import
      // learns whether the later Put actually wrote anything. It receives the unit, the operation
      // and the object involved.
      var gatherer = new Action<ICatalogOperationUnit, CatalogOperation, object>(
        (unit, catalogOperation, obj) =>
        {
          // Only PutOverwrite and Update count as imported data. Every other operation returns at
          // once and leaves the gatherer in place.
          if (catalogOperation != CatalogOperation.PutOverwrite && catalogOperation != CatalogOperation.Update)
          {
            return;
          }

          importResult.HasDataImported = true;
          // After the first counted write, the callback clears the unit's gatherer, so later
          // operations on that unit find no gatherer to call.
          unit.Gatherer = null;
        });

      ((ICatalogOperationUnitProvider)dataContext.Catalog).Gatherer = gatherer;

      // The using block disposes the unit once both steps finish. This includes the case where no
      // set was built and PutCoordinateSystems returns at once.
      using (var unit = this.BeginImport(dataContext))
      {
        // This runs after BeginImport because the geoid lookup inside it reads the caches that
        // BeginImport has just filled.
        this.DetermineCoordinateSystemComponents();
        this.PutCoordinateSystems(unit);
      }

      // HasDataImported stays false when nothing was put. For example, a LocalToWGS84 direction
      // record or an unsupported projection kind builds no set.
      return importResult;
    }

    /// <summary>
    /// Imports the transformation set.
    /// </summary>
    /// <param name="transformationSets">Contains created transformation set.</param>
    /// <param name="dataContext">The data context.</param>
    /// <returns>The import result.</returns>
    public override ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
    {
      // Same null handling as Import: no result and no catalog unit is opened.
      if (dataContext == null)
      {
        return null;
      }

      // The DataSource is rebuilt here too and is attached to the new set below, so the caller
      // receives a set that names its file.
      this.DataSource = new DataSource
      {
        Name = Path.GetFileName(this.fileName),
        OriginalFilename = this.fileName,
        DataFormat = Resources.Import_format_sbg
      };
      var importResult = new ImportResult
      {
        DataSource = this.DataSource
      };

      // The unit is used to fill the caches and resolve components. This method itself issues no
      // Put; the new set goes into the caller's list instead of the catalog.
      using (ICatalogOperationUnit iUnit = this.BeginImport(dataContext))
      {
        this.DetermineCoordinateSystemComponents();
        // ProcessCoordinateSystemComponents may set transformationSet to null when a customized
        // projection has no predefined ellipsoid, which the null test below handles.
        this.ProcessCoordinateSystemComponents(iUnit);

        // check for duplicates
        if (this.transformationSet != null && TransformationSetComparer.GetExistingTransformationSet(this.existingTransformationSets, this.transformationSet) == null)
        {
          // Only a set with no equal among the catalog's existing sets gets this DataSource and is
          // added. An equal one leaves the list untouched.
          this.transformationSet.DataSource = this.DataSource;
          transformationSets.Add(this.transformationSet);
        }
      }

      // The flag counts every entry in transformationSets, so a list that already held sets on
      // entry reports data imported even when this file added none.
      importResult.HasDataImported = transformationSets.Count > 0;
      return importResult;
    }

    /// <summary>
    /// Creates the approx1 d.
    /// </summary>
    /// <param name="localTransformationRecord">The local transformation record.</param>
    /// <returns></returns>
    private static Approx1D CreateApprox1D(object localTransformationRecord)
    {
      // a and b stay 0 for the kinds that carry only a constant height shift, which gives a flat
      // height plane.
      double a = 0;
      double b = 0;
      double c = 0;

      if (localTransformationRecord == null)
      {
        return null;
      }

      // For the plain kinds only P03 is read: a record with P03 = 1.25 gives A = 0, B = 0, C =
      // 1.25, a constant height offset. The two slope-plane kinds take the record's A, B and C
      // instead.
      switch (((LocalTransformationRecord)localTransformationRecord).TransformationKind)
      {
        case TransformationKind.Trans2D:
        case TransformationKind.TransRot2D:
        case TransformationKind.Helmert2D:
        case TransformationKind.Trans3D:
        case TransformationKind.PointDir2D:
        case TransformationKind.Helmert2DHeightDiff:
        case TransformationKind.Baseline:
        case TransformationKind.TransRot2DHeightDiff:
          c = ((LocalTransformationRecord)localTransformationRecord).P03;
          break;
        case TransformationKind.Helmert2DSlopePlane:
        case TransformationKind.TransRot2DSlopePlane:
          a = ((LocalTransformationRecord)localTransformationRecord).A;
          b = ((LocalTransformationRecord)localTransformationRecord).B;
          c = ((LocalTransformationRecord)localTransformationRecord).C;
          break;
        default:
          // Every other kind has no height part this method can express, so it is logged and null
          // is returned. DetermineCoordinateSystemComponents then builds no local transformation.
          Logger.Debug(Resources.Import_Aproximation1D_ConversionNotPossible, localTransformationRecord.ToString());
          return null;
      }

      // The barycentre is fixed at the zero vector and the height kind at orthometric, whatever
      // the record holds.
      var approx = new Approx1D
      {
        HeightKind = HeightKind.Orthometric,
        Barycentre = Vector2D.Zero,
        A = a,
        B = b,
        C = c
      };

      return approx;
    }

    /// <summary>
    /// Convert projection to Cassini Soldner.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return CassiniSoldner of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace..</returns>
    private static ProjectionParam CreateCassiniSoldner(object mapProjectionRecord)
    {
      // All four values must be present. A NaN in any of them, or a null record, yields null,
      // which CreateProjection passes up as no projection.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude))
      {
        return null;
      }

      // FalseE and FalseN are the negated inverse values: an InverseFalseEasting of -500000 gives
      // FalseE 500000. The same negation is used by every projection builder here.
      return new CassiniSoldner
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude
      };
    }

    /// <summary>
    /// Convert projection to Gauss or Double Stereographic.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return DoubleStereographic of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace..</returns>
    private static ProjectionParam CreateDoubleStereographic(object mapProjectionRecord)
    {
      // Both ObliqueStereographic and DoubleStereographic records reach this method. The same four
      // values must be present, while Scale may be missing.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude))
      {
        return null;
      }

      // A NaN scale falls back to 1, so a record without a scale gives a unit scale factor. A
      // present scale such as 0.9999 is copied as is.
      var projection = new DoubleStereographic
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Scale = !double.IsNaN(((MapProjectionRecord)mapProjectionRecord).Scale) ? ((MapProjectionRecord)mapProjectionRecord).Scale : 1d
      };

      return projection;
    }

    /// <summary>
    /// Creates a ellipsoid based on the map projection record.
    /// </summary>
    /// <param name="mapProjectionRecord">The map projection record.</param>
    /// <returns></returns>
    private static IEllipsoid CreateEllipsoid(object mapProjectionRecord)
    {
      if (mapProjectionRecord == null)
      {
        return null;
      }

      // Only the Custom kind builds an ellipsoid from the record's own values. Every other kind is
      // looked up among the predefined ellipsoids.
      if (((MapProjectionRecord)mapProjectionRecord).EllipsoidKind == EllipsoidKind.Custom)
      {
        // Flattening is the reciprocal of InverseFlattening: 298.257223563 gives about 0.0033528.
        // Because this is floating-point division, an InverseFlattening of 0 gives infinity rather
        // than an exception.
        return new Ellipsoid((string)Resources.New_Ellipsoid_Name)
        {
          SemiMajorAxis = ((MapProjectionRecord)mapProjectionRecord).Radius,
          Flattening = 1 / ((MapProjectionRecord)mapProjectionRecord).InverseFlattening
        };
      }

      // The lookup result is cast to IEllipsoid. If it is null,
      // DetermineCoordinateSystemComponents builds no set.
      return (IEllipsoid)Ellipsoids.GetPredefinedEllipsoid(((MapProjectionRecord)mapProjectionRecord).EllipsoidKind);
    }

    /// <summary>
    /// Create 2D Helmert Transformation.
    /// </summary>
    /// <param name="localTransformationRecord">localTransformationRecord.</param>
    /// <returns>Return 2D Helmert Transformation of Alrinor.Sprout.Dom.CoordinateSystems.Transformations namespace.</returns>
    private static Helmert2D CreateHelmert2D(object localTransformationRecord)
    {
      TransformationKind kind;

      if (localTransformationRecord == null)
      {
        return null;
      }
      else
      {
        kind = ((LocalTransformationRecord)localTransformationRecord).TransformationKind;
      }

      // The kind only decides whether a plane Helmert can be built, and both accepted groups lead
      // to the same construction. Affine kinds, TransRot3D, Helmert3D and the model- or grid-based
      // Helmert kinds are refused.
      switch (kind)
      {
        case TransformationKind.Trans2D:
        case TransformationKind.TransRot2D:
        case TransformationKind.Helmert2D:
        case TransformationKind.Trans3D:
        case TransformationKind.PointDir2D:
        case TransformationKind.Helmert2DSlopePlane:
          break;
        case TransformationKind.Helmert2DHeightDiff:
        case TransformationKind.Baseline:
        case TransformationKind.TransRot2DHeightDiff:
        case TransformationKind.TransRot2DSlopePlane:
          break;
        case TransformationKind.Affine2D:
        case TransformationKind.TransRot3D:
        case TransformationKind.Helmert3D:
        case TransformationKind.Affine3D:
        case TransformationKind.Helmert2DDiffModel:
        case TransformationKind.Helmert2DCorrGrid:
        default:
          // A refused kind is logged at debug level with the record's text and gives null. The
          // caller needs both this and the height part, so no local transformation follows.
          Logger.Debug(Resources.Import_Aproximation1D_ConversionNotPossible, localTransformationRecord.ToString());
          return null;
      }

      // A NaN rotation becomes 0 and a NaN scale becomes 1. A record with P01 = 10, P02 = -5 and
      // no rotation or scale therefore gives a similarity with shift (10, -5), rotation 0 and
      // scale 1 about the origin. P01 and P02 are copied without a NaN test.
      var helmert = new Helmert2D
      {
        ModelKind = TransformationModelKind.Similarity,
        RotationOrigin = Vector2D.Zero,
        Rotation = !double.IsNaN(((LocalTransformationRecord)localTransformationRecord).RotationH) ? ((LocalTransformationRecord)localTransformationRecord).RotationH : 0,
        Shift = new Vector2D(((LocalTransformationRecord)localTransformationRecord).P01, ((LocalTransformationRecord)localTransformationRecord).P02),
        Scale = !double.IsNaN(((LocalTransformationRecord)localTransformationRecord).Scale) ? ((LocalTransformationRecord)localTransformationRecord).Scale : (double)1
      };

      return helmert;
    }

    /// <summary>
    /// Convert projection to Lambert Conformal Conical 1 Paralell.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return Lambert of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateLambert(object mapProjectionRecord)
    {
      // StandardParallel1 must be present, together with the four values every projection here
      // needs, or null is returned.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).StandardParallel1))
      {
        return null;
      }

      // Phi takes the origin latitude, and a missing scale defaults to 1.
      return new Lambert
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Phi = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Scale = !double.IsNaN(((MapProjectionRecord)mapProjectionRecord).Scale) ? ((MapProjectionRecord)mapProjectionRecord).Scale : 1d
      };
    }

    /// <summary>
    /// Convert projection to Lambert Conformal Conical 2 Paralell.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return Lambert2 of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateLambert2(object mapProjectionRecord)
    {
      // Both standard parallels must be present. Scale is neither checked nor copied for this
      // projection.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).StandardParallel1)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).StandardParallel2))
      {
        return null;
      }

      // Phi1 and Phi2 come straight from StandardParallel1 and StandardParallel2, with the false
      // origin negated as in the other builders.
      return new Lambert2
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Phi1 = ((MapProjectionRecord)mapProjectionRecord).StandardParallel1,
        Phi2 = ((MapProjectionRecord)mapProjectionRecord).StandardParallel2
      };
    }

    /// <summary>
    /// Convert projection to Mercator.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return Mercator of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateMercator(object mapProjectionRecord)
    {
      // Origin latitude is not required here, since only the false origin and OriginLongitude are
      // copied onto the Mercator.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude))
      {
        return null;
      }

      Mercator projection = new Mercator
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing
      };

      // The Mercator built here carries no scale, so a record scale not almost equal to 1 is
      // logged and refused. Scale 0.9996 gives null; Scale 1 goes on.
      if (!MathPrecision.AlmostEqual(((MapProjectionRecord)mapProjectionRecord).Scale, 1d))
      {
        Logger.Info(Resources.Import_Scale_Ignored);
        return null;
      }

      // Lambda0 is assigned only after the scale test passes.
      projection.Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude;
      return projection;
    }

    /// <summary>
    /// Convert projection to Oblique Mercator.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return ObliqueMercator of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateObliqueMercator(object mapProjectionRecord)
    {
      // Origin latitude and StandardParallel1 are both required, and StandardParallel1 becomes the
      // projection's Angle, read in degrees.
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).StandardParallel1))
      {
        return null;
      }

      var projection = new ObliqueMercator
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        AngleKind = AngleKind.Degrees,
        Angle = ((MapProjectionRecord)mapProjectionRecord).StandardParallel1,
        Scale = !double.IsNaN(((MapProjectionRecord)mapProjectionRecord).Scale) ? ((MapProjectionRecord)mapProjectionRecord).Scale : 1.0
      };
      return projection;
    }

    /// <summary>
    /// Creates a projection based on the map projection record.
    /// </summary>
    /// <param name="mapProjectionRecord">The map projection record.</param>
    /// <returns></returns>
    private static IProjection CreateProjection(object mapProjectionRecord)
    {
      if (mapProjectionRecord == null)
      {
        return null;
      }

      // Unsupported kinds and records with missing values come back as null here, and then the
      // whole projection is null.
      ProjectionParam projParam = CreateProjectionParam(mapProjectionRecord);
      if (projParam == null)
      {
        return null;
      }

      // The record's description names the projection. Without one, the text of the parameter's
      // kind is used instead.
      var type = new Projection
      {
        Name = !string.IsNullOrEmpty(((MapProjectionRecord)mapProjectionRecord).Description) ? ((MapProjectionRecord)mapProjectionRecord).Description : projParam.Kind().ToString(),
        ProjectionParam = projParam
      };

      // A customized parameter carries only its kind, so a predefined projection of the same kind
      // is preferred and returned as is, keeping the predefined name rather than the record's
      // description. With no match, the newly built projection is returned.
      var customized = projParam as Customized;
      if (customized != null)
      {
        Projection proj = ((ProjectionManager)ProjectionManager.Instance).PredefinedEntities.Values.FirstOrDefault(
          p => p.ProjectionParam is Customized && ((Customized)p.ProjectionParam).ProjectionKind == customized.ProjectionKind);
        if (proj != null)
        {
          return proj;
        }
      }

      return type;
    }

    /// <summary>
    /// Creates the projection param.
    /// </summary>
    /// <param name="mapProjectionRecord">The map projection record.</param>
    /// <returns>Return <see cref="ProjectionParam"/>.</returns>
    private static ProjectionParam CreateProjectionParam(object mapProjectionRecord)
    {
      if (mapProjectionRecord == null)
      {
        return null;
      }

      // Each supported kind maps to one builder. GaussKruger shares the transverse Mercator
      // builder, and ObliqueStereographic shares the double stereographic one.
      switch (((MapProjectionRecord)mapProjectionRecord).ProjectionKind)
      {
        case ProjectionKind.Mercator:
          return CreateMercator(mapProjectionRecord);
        case ProjectionKind.GaussKruger:
        case ProjectionKind.TransverseMercator:
          return CreateTransverseMercator(mapProjectionRecord);
        case ProjectionKind.LambertConic1P:
          return CreateLambert(mapProjectionRecord);
        case ProjectionKind.LambertConic2P:
          return CreateLambert2(mapProjectionRecord);
        case ProjectionKind.CassiniSoldner:
          return CreateCassiniSoldner(mapProjectionRecord);
        case ProjectionKind.ObliqueStereographic:
        case ProjectionKind.DoubleStereographic:
          return CreateDoubleStereographic(mapProjectionRecord);
        case ProjectionKind.HotineObliqueMercatorA:
          return CreateRectifiedSkewedOrthometric(mapProjectionRecord);
        // This and the national kinds below build a Customized parameter that holds only the
        // matching kind. The record's numeric values are not read for them, and CreateProjection
        // then swaps in a predefined projection when one exists.
        case ProjectionKind.NewZeeland:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.NewZealand
            };
            return param;
          }
        case ProjectionKind.Hungarian:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.Hungarian
            };
            return param;
          }
        case ProjectionKind.DKs34Bornholm:
          return new Customized
          {
            ProjectionKind = CustomizedProjectionKind.DenmarkBornholmS34
          };
        case ProjectionKind.DKs34Jylland:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.DenmarkJyllandS34
            };
            return param;
          }
        case ProjectionKind.DKs34Sjelland:
          return new Customized
          {
            ProjectionKind = CustomizedProjectionKind.DenmarkSjellandS34
          };
        case ProjectionKind.CzechJtsk:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.CZJTSK03
            };
            return param;
          }
        case ProjectionKind.RomanianStereo70:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.RomaniaStereo70
            };
            return param;
          }
        case ProjectionKind.Malayan:
          {
            ProjectionParam param = new Customized
            {
              ProjectionKind = CustomizedProjectionKind.MalayanRSO
            };
            return param;
          }
        case ProjectionKind.Estonian:
        case ProjectionKind.QuasiStereographic:
        case ProjectionKind.ObliqueConic:
        case ProjectionKind.ObliqueConformalCylindrical:
        case ProjectionKind.HotineObliqueMercatorB:
        case ProjectionKind.Max:
        default:
          // Kinds without a mapping, Max included, are logged with the kind and give null, so no
          // transformation set is built for the file.
          Logger.Info(Resources.Import_ProjectionKind_NotSupported, ((MapProjectionRecord)mapProjectionRecord).ProjectionKind);
          return null;
      }
    }

    /// <summary>
    /// Create RectifiedSkewedOrthometric.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return RectifiedSkewedOrthometric of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateRectifiedSkewedOrthometric(object mapProjectionRecord)
    {
      if ((mapProjectionRecord == null)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude)
        || double.IsNaN(((MapProjectionRecord)mapProjectionRecord).StandardParallel1))
      {
        return null;
      }

      // The skew angle is taken from StandardParallel1, and the record is accepted only when that
      // angle almost equals the origin latitude. Values of 4 and 4 pass; 4 and 5 are logged and
      // give null.
      if (!MathPrecision.AlmostEqual(((MapProjectionRecord)mapProjectionRecord).OriginLatitude, ((MapProjectionRecord)mapProjectionRecord).StandardParallel1))
      {
        Logger.Info(Resources.Import_RectifiedSkewedOrthometric_NoDimensionCheck);
        return null;
      }

      // Rectify is always set, the angle is read in degrees, and a missing scale becomes 1.
      var projection = new RectifiedSkewedOrthometric
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Angle = ((MapProjectionRecord)mapProjectionRecord).StandardParallel1,
        AngleKind = AngleKind.Degrees,
        Scale = !double.IsNaN(((MapProjectionRecord)mapProjectionRecord).Scale) ? ((MapProjectionRecord)mapProjectionRecord).Scale : 1.0,
        Rectify = true
      };

      return projection;
    }

    /// <summary>
    /// Create the tranformation.
    /// </summary>
    /// <param name="datumTransformationRecord">Datum Transformation Record.</param>
    /// <returns>Return the tranformation.</returns>
    private static Transformation CreateTransformation(object datumTransformationRecord)
    {
      // A null datum record simply means there is no datum transformation.
      // DetermineCoordinateSystemComponents then takes the one-step or plain path.
      if (datumTransformationRecord == null)
      {
        return null;
      }

      var transformationParam = CreateTransformationParam(datumTransformationRecord);
      if (transformationParam == null)
      {
        return null;
      }

      // Without a description, the default name from the resources is used.
      var type = new Transformation
      {
        Name = !string.IsNullOrEmpty(((DatumTransformationRecord)datumTransformationRecord).Description) ? ((DatumTransformationRecord)datumTransformationRecord).Description : (string)Resources.New_Transformation_Name,
        TransformationParam = transformationParam
      };

      return type;
    }

    /// <summary>
    /// Create HelmertParam.
    /// </summary>
    /// <param name="datumTransformationRecord">Datum Transformation Record.</param>
    /// <returns>Return HelmertParam of Alrinor.Sprout.Dom.CoordinateSystems.Transformations namespace.</returns>
    private static Helmert3D CreateTransformationParam(object datumTransformationRecord)
    {
      // All seven parameters must be present. A NaN in any of them gives null, and
      // CreateTransformation then returns null as well.
      if (double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).ShiftX)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).ShiftY)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).ShiftZ)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).RotationX)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).RotationY)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).RotationZ)
        || double.IsNaN(((DatumTransformationRecord)datumTransformationRecord).Scale))
      {
        return null;
      }

      // The seven values are copied unchanged into a Bursa-Wolf Helmert with orthometric heights,
      // with no conversion of rotation or scale units here.
      var param = new Helmert3D();
      param.HeightKind = HeightKind.Orthometric;
      param.ModelKind = TransformationModelKind.BursaWolf;
      param.Shift = new Vector3D(
        ((DatumTransformationRecord)datumTransformationRecord).ShiftX,
        ((DatumTransformationRecord)datumTransformationRecord).ShiftY,
        ((DatumTransformationRecord)datumTransformationRecord).ShiftZ);
      param.Rotation = new Vector3D(
        ((DatumTransformationRecord)datumTransformationRecord).RotationX,
        ((DatumTransformationRecord)datumTransformationRecord).RotationY,
        ((DatumTransformationRecord)datumTransformationRecord).RotationZ);
      param.Scale = ((DatumTransformationRecord)datumTransformationRecord).Scale;
      return param;
    }

    /// <summary>
    /// Convert projection to Gauss.
    /// </summary>
    /// <param name="mapProjectionRecord">Map Projection Record.</param>
    /// <returns>Return Gauss of Alrinor.Sprout.Dom.CoordinateSystems.Projections namespace.</returns>
    private static ProjectionParam CreateTransverseMercator(object mapProjectionRecord)
    {
      // Four values must be present. GaussKruger and TransverseMercator records both come here.
      if ((mapProjectionRecord == null) ||
           double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting) ||
             double.IsNaN(((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing) ||
               double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLongitude) ||
               double.IsNaN(((MapProjectionRecord)mapProjectionRecord).OriginLatitude))
      {
        return null;
      }

      // The zone width is fixed at 6 decimal degrees for every record, and a missing scale
      // defaults to 1.
      var projection = new TransverseMercator
      {
        FalseE = -((MapProjectionRecord)mapProjectionRecord).InverseFalseEasting,
        FalseN = -((MapProjectionRecord)mapProjectionRecord).InverseFalseNorthing,
        Lambda0 = ((MapProjectionRecord)mapProjectionRecord).OriginLongitude,
        Phi0 = ((MapProjectionRecord)mapProjectionRecord).OriginLatitude,
        Scale = !double.IsNaN(((MapProjectionRecord)mapProjectionRecord).Scale) ? ((MapProjectionRecord)mapProjectionRecord).Scale : 1d,
        ZoneWidth = ((double)6).ToAngle(AngularUnit.DecimalDegrees)
      };

      return projection;
    }

    /// <summary>
    /// Begins the import.
    /// </summary>
    /// <param name="dataContext">The data context.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentNullException">dataContext</exception>
    private ICatalogOperationUnit BeginImport(DataContext dataContext)
    {
      // Both public methods test for a null context before calling this, so they return null
      // instead of reaching this throw.
      if (dataContext == null)
      {
        throw new ArgumentNullException("dataContext");
      }

      // The unit is opened read-write and returned to the caller, which owns it and disposes it in
      // its using block.
      ICatalogOperationUnit catalogOperationUnit = (ICatalogOperationUnit)((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite();
      // One Get call loads all three entity types, and OfType then sorts them into the caches by
      // their concrete class.
      ICollection<Entity> existEntities = catalogOperationUnit.Get<Entity>(
           typeof(CscsModel),
           typeof(GeoidModel),
           typeof(TransformationSet));
      // AddRange appends, so each BeginImport call adds the catalog's current entities to whatever
      // the caches already hold.
      this.existingCscsModels.AddRange(existEntities.OfType<CscsModel>());
      this.existingGeoidModels.AddRange(existEntities.OfType<GeoidModel>());
      this.existingTransformationSets.AddRange(existEntities.OfType<TransformationSet>());

      return catalogOperationUnit;
    }

    /// <summary>
    /// Determines the coordinate system components.
    /// </summary>
    private void DetermineCoordinateSystemComponents()
    {
      TransformationSetKind kind;
      IProjection projection;
      Transformation transformation;
      ITransformation localTransformation = null;
      Helmert2D planeLocalTransformation;
      Approx1D heightTransformation;
      TransverseMercator parameter;
      Onestep onestep;
      Twostep twostep;
      IEllipsoid ellipsoid;

      // A LocalToWGS84 direction is logged and stops the build before anything is created, leaving
      // transformationSet as it was. A missing direction record lets the build go on.
      if (this.localization.DatumTransformationDirectionRecord != null)
      {
        if (((DatumTransformationDirectionRecord)this.localization.DatumTransformationDirectionRecord).DatumTransformationDirectionKInd == DatumTransformationDirectionKind.LocalToWGS84)
        {
          Logger.Info(Resources.SBG_Import_Direction_not_supported, ((DatumTransformationDirectionRecord)this.localization.DatumTransformationDirectionRecord).DatumTransformationDirectionKInd);
          return;
        }
      }

      // Classic3D is the starting kind. It stays when no local transformation can be combined.
      kind = TransformationSetKind.Classic3D;
      // Ellipsoid and projection are both required, and either being null ends the method without
      // a set. A missing datum transformation is allowed.
      ellipsoid = CreateEllipsoid(this.localization.MapProjectionRecord);
      if (ellipsoid == null)
      {
        return;
      }

      projection = CreateProjection(this.localization.MapProjectionRecord);
      if (projection == null)
      {
        return;
      }

      transformation = CreateTransformation(this.localization.DatumTransformationRecord);

      // The local records are used only when the usage record says Used. Otherwise the set keeps
      // the ellipsoid, projection and datum transformation as separate parts.
      if (this.localization.LocalTransformationUsageRecord != null
        && ((LocalTransformationUsageRecord)this.localization.LocalTransformationUsageRecord).ModelUsageKind == ModelUsageKind.Used)
      {
        planeLocalTransformation = CreateHelmert2D(this.localization.LocalTransformationRecord);
        heightTransformation = CreateApprox1D(this.localization.LocalTransformationRecord);

        // Both halves must exist. If either builder refused the record's kind, no local
        // transformation is made and the set stays Classic3D.
        if (planeLocalTransformation != null && heightTransformation != null)
        {
          // The height approximation is rewritten against the plane Helmert by
          // Base.Conversion.FromSequentialToParallel before both are placed in one step.
          heightTransformation = Base.Conversion.FromSequentialToParallel(planeLocalTransformation, heightTransformation);

          // With a datum transformation, the result is a two-step parameter holding the
          // projection, the datum Helmert, the ellipsoid and the original names. The set's own
          // projection and datum are then cleared because they now live inside the step, while the
          // ellipsoid stays on the set as well.
          if (transformation != null)
          {
            twostep = new Twostep
            {
              HeightKind = HeightKind.Orthometric,
              HeightTransformation = heightTransformation,
              PositionTransformation = planeLocalTransformation,
              Projection = projection.ProjectionParam,
              OriginalProjectionName = projection.Name,
              DatumTransformation = transformation.TransformationParam as IHelmert3D,
              OriginalDatumTransformationName = transformation.Name,
              Ellipsoid = ellipsoid
            };

            localTransformation = new Transformation
            {
              Name = Resources.New_Transformation_Name,
              TransformationParam = twostep
            };

            kind = TransformationSetKind.TwoStep;
            transformation = null;
            projection = null;
          }
          else
          {
            // Without a datum transformation, a one-step parameter is built only for a transverse
            // Mercator projection. For any other projection nothing is combined, and the set stays
            // Classic3D with its projection kept.
            parameter = projection.ProjectionParam as TransverseMercator;
            if (parameter != null)
            {
              onestep = new Onestep
              {
                HeightKind = HeightKind.Orthometric,
                HeightTransformation = heightTransformation,
                PositionTransformation = planeLocalTransformation,
                Projection = parameter
              };

              localTransformation = new Transformation
              {
                Name = Resources.New_Transformation_Name,
                TransformationParam = onestep
              };

              // A one-step set drops both its projection and its ellipsoid, since the step holds
              // the transverse Mercator itself.
              kind = TransformationSetKind.OneStep;
              projection = null;
              ellipsoid = null;
            }
          }
        }
      }

      // The set name comes from the header description or a default resource name. Residuals are
      // distributed by weight only when a local transformation was made, so TwoStep and OneStep
      // sets get Weight and Classic3D sets get None. The geoid model is looked up last.
      this.transformationSet = new TransformationSet
      {
        Name = !string.IsNullOrEmpty((string)(((HeaderRecord)this.localization.HeaderRecord).Description)) ? ((HeaderRecord)this.localization.HeaderRecord).Description : (string)Resources.New_TransformationSet_Name,
        ResidualDistributionKind = localTransformation != null ? ResidualDistributionKind.Weight : ResidualDistributionKind.None,
        Ellipsoid = ellipsoid,
        Projection = projection,
        DatumTransformation = transformation,
        ProjectedTransformation = localTransformation,
        TransformationSetKind = kind,
        GeoidModel = this.GetGeoidModel()
      };
    }

    /// <summary>
    /// Gets or creates the geoid model to use.
    /// </summary>
    /// <returns></returns>
    private IGeoidModel GetGeoidModel()
    {
      if (this.localization.GeoidModelRecord == null)
      {
        return null;
      }

      // A usage kind equal to the enum's default value, or an empty file name, gives no geoid
      // model, just as a missing record does.
      if (((GeoidModelRecord)this.localization.GeoidModelRecord).ModelUsageKind == default(ModelUsageKind)
        || string.IsNullOrEmpty((string)((GeoidModelRecord)this.localization.GeoidModelRecord).ModelFileName))
      {
        return null;
      }

      var dataAsString = ((GeoidModelRecord)this.localization.GeoidModelRecord).ModelFileName;

      // Matching uses the file name only: folder and extension are dropped and case is ignored. A
      // record naming Model.ggf therefore matches an existing model whose full file name ends in
      // model.bin.
      var name = Path.GetFileNameWithoutExtension(dataAsString);

      // The first cached model that matches wins. With no match, null is returned and the set
      // carries no geoid model; none is created here.
      foreach (var geoidModel in this.existingGeoidModels)
      {
        if (string.Equals(Path.GetFileNameWithoutExtension(GeoidModelManager.GetFullGeoidModelFileName(geoidModel)), name, StringComparison.InvariantCultureIgnoreCase))
        {
          return geoidModel;
        }
      }

      return null;
    }

    /// <summary>
    /// Processes the coordinate system components.
    /// </summary>
    /// <param name="catalogOperationUnit">The catalog operation unit.</param>
    private void ProcessCoordinateSystemComponents(ICatalogOperationUnit catalogOperationUnit)
    {
      Projection projection;
      Ellipsoid ellipsoid;
      Ellipsoid twostepEllipsoid;
      IEllipsoid predefinedEllipsoid = null;
      Customized customized;
      ITwostep twostep;
      Transformation datumTransformation, projectedTransformation, localTransformation;

      // transformationSet is null when the build stopped early.
      if (this.transformationSet == null)
      {
        return;
      }

      // The projection is resolved first because the ellipsoid step below reads its parameter. On
      // success, TryGetProjection hands back through ref the instance to keep, and it replaces the
      // one on the set.
      projection = (Projection)this.transformationSet.Projection;
      if (projection != null)
      {
        if (((ProjectionManager)ProjectionManager.Instance).TryGetProjection(catalogOperationUnit, ref projection))
        {
          this.transformationSet.Projection = projection;
        }
      }

      ellipsoid = (Ellipsoid)this.transformationSet.Ellipsoid;
      if (ellipsoid != null)
      {
        // For a customized projection, the record's ellipsoid is replaced by the predefined
        // ellipsoid tied to that projection kind.
        if (projection != null)
        {
          customized = projection.ProjectionParam as Customized;
          if (customized != null)
          {
            // When no predefined ellipsoid belongs to the kind, the whole set is discarded by
            // nulling transformationSet. PutCoordinateSystems and ImportTransformationSet both
            // test for that null after this call.
            if (!ProjectionManager.Instance.TryGetEllipsoid(customized.ProjectionKind, ((EllipsoidManager)EllipsoidManager.Instance).PredefinedEntities.Values, out predefinedEllipsoid))
            {
              Logger.Info(Resources.Ellipsoid_not_defined);
              this.transformationSet = null;
              return;
            }

            ellipsoid = (Ellipsoid)predefinedEllipsoid;
          }
        }

        // The chosen ellipsoid is matched against the catalog. A two-step parameter is given the
        // same instance, so the set and the step refer to one ellipsoid.
        if (((EllipsoidManager)EllipsoidManager.Instance).TryGetEllipsoid(catalogOperationUnit, ref ellipsoid))
        {
          this.transformationSet.Ellipsoid = ellipsoid;

          if (this.transformationSet.TransformationSetKind == TransformationSetKind.TwoStep && this.transformationSet.ProjectedTransformation != null)
          {
            twostep = this.transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
            if (twostep != null)
            {
              twostep.Ellipsoid = ellipsoid;
            }
          }
        }
      }

      // Datum, projected and local transformations are each matched the same way, and a false
      // result leaves that component of the set unchanged.
      datumTransformation = (Transformation)this.transformationSet.DatumTransformation;
      if (datumTransformation != null)
      {
        if (((TransformationManager)TransformationManager.Instance).TryGetTransformation(catalogOperationUnit, ref datumTransformation))
        {
          this.transformationSet.DatumTransformation = datumTransformation;
        }
      }

      projectedTransformation = (Transformation)this.transformationSet.ProjectedTransformation;
      if (projectedTransformation != null
        && ((TransformationManager)TransformationManager.Instance).TryGetTransformation(catalogOperationUnit, ref projectedTransformation))
      {
        this.transformationSet.ProjectedTransformation = projectedTransformation;

        // The projected transformation was just replaced, so for a two-step set the ellipsoid
        // inside its step is matched again and written to both the step and the set.
        if (this.transformationSet.TransformationSetKind == TransformationSetKind.TwoStep)
        {
          twostep = this.transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
          twostepEllipsoid = twostep != null ? (Ellipsoid)twostep.Ellipsoid : null;
          if (twostepEllipsoid != null
            && ((EllipsoidManager)EllipsoidManager.Instance).TryGetEllipsoid(catalogOperationUnit, ref twostepEllipsoid))
          {
            twostep.Ellipsoid = twostepEllipsoid;
            this.transformationSet.Ellipsoid = twostepEllipsoid;
          }
        }
      }

      localTransformation = (Transformation)this.transformationSet.LocalTransformation;
      if (localTransformation != null)
      {
        if (((TransformationManager)TransformationManager.Instance).TryGetTransformation(catalogOperationUnit, ref localTransformation))
        {
          this.transformationSet.LocalTransformation = localTransformation;
        }
      }

      // A target datum left at the enum's default value is worked out from the assembled set.
      if (this.transformationSet.TargetDatum == default(GeodeticDatumKind))
      {
        this.transformationSet.TargetDatum = TransformationSetExtensions.DetermineTargetDatum(this.transformationSet);
      }

      // check for duplicates
      if (TransformationSetComparer.GetExistingTransformationSet(this.existingTransformationSets, this.transformationSet) == null)
      {
        // Names are made unique only for a set with no equal in the catalog. A duplicate is not
        // renamed, since PutCoordinateSystems reuses the existing set instead.
        TransformationSetExtensions.EnsureUniqueNames(this.transformationSet, this.existingTransformationSets);
      }
    }

    /// <summary>
    /// Puts the coordinate systems.
    /// </summary>
    /// <param name="catalogOperationUnit">The catalog operation unit.</param>
    private void PutCoordinateSystems(ICatalogOperationUnit catalogOperationUnit)
    {
      ITransformationSet existingTransformationSet;

      // Nothing was built, so nothing is put and Import reports no data.
      if (this.transformationSet == null)
      {
        return;
      }

      // Components must be resolved before the duplicate test below, since the comparison looks at
      // the resolved set. This call may also null the set.
      this.ProcessCoordinateSystemComponents(catalogOperationUnit);
      if (this.transformationSet == null)
      {
        return;
      }

      // An equal existing set is reused: this file's DataSource becomes one of its owners, and the
      // existing set is written back with Put's second argument true, so no second copy is stored.
      existingTransformationSet = TransformationSetComparer.GetExistingTransformationSet(this.existingTransformationSets, this.transformationSet);
      if (existingTransformationSet != null)
      {
        TransformationSetExtensions.AddOwner(existingTransformationSet, (Entity)this.DataSource);
        catalogOperationUnit.Put((TransformationSet)existingTransformationSet, true);
      }
      else
      {
        // A new set gets the DataSource as an owner, and as its DataSource only when it has none
        // yet, before it is put.
        TransformationSetExtensions.AddOwner(this.transformationSet, (Entity)this.DataSource);
        if (this.transformationSet.DataSource == null)
        {
          this.transformationSet.DataSource = this.DataSource;
        }

        catalogOperationUnit.Put(this.transformationSet, true);
      }
    }
    #endregion
  }
}
