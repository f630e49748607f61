/*
 * Builds the coordinate-system settings of an imported Trimble DC file from its parsed data
 * records: ellipsoid, projection, datum transformation, horizontal and vertical adjustments and
 * control point pairs. For each record kind, only the last record in dataRecords is used. The
 * builder methods return null when a record is missing or a required value is NaN, and callers
 * treat null as "not present". DetermineCoordinateSystemComponents combines the pieces into a
 * plain, one-step or two-step transformation set and stores it in the transformationSet field.
 * Values are converted with the linearUnit and angularUnit fields, so those must be set before it
 * runs.
 */
namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
  using Alrinor.Sprout.Data.Legacy.Base;
  using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
  using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Workspace.Properties;
  using System.Collections.Generic;
  using System.Linq;

  #region TrimbleDCFileImport
  internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
  {
    #region TrimbleDCFileImport methods

    /// <summary>
    /// Dispatches on the datum type. Any type other than three or seven parameters gives null, so
    /// the caller sees no datum transformation.
    /// </summary>
    private TransformationParam CreateTransformationParam(DatumRecord datumRecord)
    {
      if (datumRecord == null)
      {
        return null;
      }

      DatumType datumType = datumRecord.DatumType;
      if (datumType == DatumType.ThreeParameters)
      {
        return this.CreateThreeParametersTransformationParam(datumRecord);
      }
      else if (datumType == DatumType.SevenParameters)
      {
        return this.CreateSevenParametersTransformationParam(datumRecord);
      }

      return null;
    }

    /// <summary>
    /// Returns null if any of the six values is NaN, so a partly filled record never yields a
    /// Helmert2D. Origin and shift vectors are built north first, then east. Distances use
    /// linearUnit, the rotation uses angularUnit, and the scale is taken as given.
    /// </summary>
    private Helmert2D CreateTransformationParam(HorizontalAdjustRecord horizontalAdjustRecord)
    {
      if (horizontalAdjustRecord == null)
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.TranslationEast))
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.TranslationNorth))
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.RotationAboutOrigin))
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.OriginEast))
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.ScaleFactor))
      {
        return null;
      }
      else if (double.IsNaN(horizontalAdjustRecord.OriginNorth))
      {
        return null;
      }

      return new Helmert2D
      {
        ModelKind = TransformationModelKind.Similarity,
        RotationOrigin = new Vector2D(horizontalAdjustRecord.OriginNorth.ToDistance(this.linearUnit), horizontalAdjustRecord.OriginEast.ToDistance(this.linearUnit)),
        Rotation = horizontalAdjustRecord.RotationAboutOrigin.ToAngle(this.angularUnit),
        Shift = new Vector2D(horizontalAdjustRecord.TranslationNorth.ToDistance(this.linearUnit), horizontalAdjustRecord.TranslationEast.ToDistance(this.linearUnit)),
        Scale = horizontalAdjustRecord.ScaleFactor
      };
    }

    /// <summary>
    /// Only the origin is required. A missing constant or slope becomes 0, so a record holding only
    /// ConstantAdjustment 0.5 gives a flat height shift of 0.5. C takes the east slope and B the
    /// north slope.
    /// </summary>
    private Approx1D CreateTransformationParam(VerticalAdjustRecord verticalAdjustRecord)
    {
      if (verticalAdjustRecord == null)
      {
        return null;
      }
      else if (double.IsNaN(verticalAdjustRecord.OriginNorth))
      {
        return null;
      }
      else if (double.IsNaN(verticalAdjustRecord.OriginEast))
      {
        return null;
      }

      Approx1D result = new Approx1D
      {
        HeightKind = Alrinor.Sprout.Dom.HeightKind.Orthometric,
        Barycentre = new Vector2D(verticalAdjustRecord.OriginNorth.ToDistance(this.linearUnit), verticalAdjustRecord.OriginEast.ToDistance(this.linearUnit)),
        A = double.IsNaN(verticalAdjustRecord.ConstantAdjustment) ? 0 : verticalAdjustRecord.ConstantAdjustment,
        C = double.IsNaN(verticalAdjustRecord.SlopeEast) ? 0 : verticalAdjustRecord.SlopeEast,
        B = double.IsNaN(verticalAdjustRecord.SlopeNorth) ? 0 : verticalAdjustRecord.SlopeNorth
      };

      return result;
    }

    /// <summary>
    /// Longitude and latitude are always read as decimal degrees whatever angularUnit is. A NaN
    /// scale falls back to 1, and the zone width is fixed at 6 degrees.
    /// </summary>
    private ProjectionParam CreateTransverseMercator(ProjectionRecord projectionRecord)
    {
      if (projectionRecord == null)
      {
        return null;
      }
      else if (double.IsNaN(projectionRecord.OriginEast))
      {
        return null;
      }
      else if (double.IsNaN(projectionRecord.OriginNorth))
      {
        return null;
      }
      else if (double.IsNaN(projectionRecord.Longitude))
      {
        return null;
      }
      else if (double.IsNaN(projectionRecord.Latitude))
      {
        return null;
      }

      var result = new TransverseMercator
      {
        FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit),
        FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit),
        Lambda0 = projectionRecord.Longitude.ToAngle(Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees),
        Phi0 = projectionRecord.Latitude.ToAngle(Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees),
        Scale = double.IsNaN(projectionRecord.ScaleFactor) ? 1 : projectionRecord.ScaleFactor,
        ZoneWidth = 6.0.ToAngle(Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees),
      };

      return result;
    }

    private void DetermineCoordinateSystemComponents()
    {
      TransformationSetKind transformationSetKind = TransformationSetKind.Undefined;
      // LastOrDefault makes a later record of a kind override earlier ones, and yields null when
      // there is none.
      CoordinateSystemRecord coordinateSystemRecord = this.dataRecords.OfType<CoordinateSystemRecord>().LastOrDefault();
      IEllipsoid localDatumEllipsoid = this.CreateEllipsoid(this.dataRecords.OfType<LocalEllipsoidRecord>().LastOrDefault());
      // With no ellipsoid or no projection, the method returns early and transformationSet keeps
      // its previous value.
      if (localDatumEllipsoid == null)
      {
        return;
      }

      IProjection projection = this.CreateProjection(this.dataRecords.OfType<ProjectionRecord>().LastOrDefault());
      if (projection == null)
      {
        return;
      }

      Transformation transformation = this.CreateTransformation(this.dataRecords.OfType<DatumRecord>().LastOrDefault());
      if (transformation != null)
      {
        // Fix the transformation name
        transformation.Name = coordinateSystemRecord == null || coordinateSystemRecord.DatumName == null ?
                              Resources.New_Transformation_Name : coordinateSystemRecord.DatumName;
      }

      ITransformation projectedTransformation = null;
      Helmert2D helmert2d = this.CreateTransformationParam(this.dataRecords.OfType<HorizontalAdjustRecord>().LastOrDefault());
      Approx1D approx1d = this.CreateTransformationParam(this.dataRecords.OfType<VerticalAdjustRecord>().LastOrDefault());
      // Both adjustments are needed together. With only one of them, that one is dropped and the
      // set holds just the ellipsoid, projection and datum transformation.
      if (helmert2d != null && approx1d != null)
      {
        // The vertical adjustment is converted with the horizontal one by
        // Conversion.FromSequentialToParallel before either is stored, so the stored Approx1D is
        // the converted one.
        approx1d = Base.Conversion.FromSequentialToParallel(helmert2d, approx1d);
        // Without a datum transformation, a one-step transformation is built only for a Transverse
        // Mercator projection. Otherwise the adjustments are discarded and the set stays plain.
        if (transformation == null)
        {
          var transverseMercator = projection.ProjectionParam as TransverseMercator;
          if (transverseMercator != null)
          {
            var onestep = new Onestep();
            onestep.HeightKind = Alrinor.Sprout.Dom.HeightKind.Undefined;
            onestep.HeightTransformation = approx1d;
            onestep.PositionTransformation = helmert2d;
            onestep.Projection = transverseMercator;

            var onestepProjectedTransformation = new Transformation();
            onestepProjectedTransformation.Name = Resources.New_Transformation_Name;
            onestepProjectedTransformation.TransformationParam = onestep;
            projectedTransformation = onestepProjectedTransformation;
            transformationSetKind = TransformationSetKind.OneStep;
            // Projection and ellipsoid are cleared because the one-step transformation now carries
            // the projection, so the set holds only the projected transformation.
            projection = null;
            localDatumEllipsoid = null;
          }
        }
        else
        {
          // With a datum transformation, the two-step bundles the datum, projection, ellipsoid and
          // adjustments. DatumTransformation is null if the datum parameters are not an
          // IHelmert3D.
          var localSystem = new Twostep();
          localSystem.HeightKind = HeightKind.Undefined;
          localSystem.HeightTransformation = approx1d;
          localSystem.PositionTransformation = helmert2d;
          localSystem.Projection = projection.ProjectionParam;
          localSystem.OriginalProjectionName = projection.Name;
          localSystem.DatumTransformation = transformation.TransformationParam as IHelmert3D;
          localSystem.OriginalDatumTransformationName = transformation.Name;
          localSystem.Ellipsoid = localDatumEllipsoid;

          var twostepProjectedTransformation = new Transformation();
          twostepProjectedTransformation.Name = Resources.New_Transformation_Name;
          twostepProjectedTransformation.TransformationParam = localSystem;
          projectedTransformation = twostepProjectedTransformation;
          transformationSetKind = TransformationSetKind.Projected;
          // Clearing these means the set keeps only the ellipsoid beside the projected
          // transformation, and control points go only to the projected transformation.
          transformation = null;
          projection = null;
        }
      }

      List<IControlPointPair> controlPointPairs = this.CreateControlPointPairs(this.dataRecords.OfType<GpsCalibrationPointRecord>());
      // An empty list leaves the transformations without control point pairs rather than assigning
      // an empty list.
      if (controlPointPairs.Count > 0)
      {
        if (transformation != null)
        {
          transformation.ControlPointPairs = controlPointPairs;
        }

        if (projectedTransformation != null)
        {
          projectedTransformation.ControlPointPairs = controlPointPairs;
        }
      }

      // Fix the transformationSet name
      TransformationSet set = new TransformationSet();
      set.Name = coordinateSystemRecord == null || coordinateSystemRecord.SystemName == null ?
                 Resources.New_TransformationSet_Name : coordinateSystemRecord.SystemName;
      // Residuals are distributed over the control point pairs only when a one-step or two-step
      // transformation was built.
      set.ResidualDistributionKind = projectedTransformation == null ?
                                     ResidualDistributionKind.None : ResidualDistributionKind.TransformationSetControlPointPairs;
      set.Ellipsoid = localDatumEllipsoid;
      set.Projection = projection;
      set.DatumTransformation = transformation;
      set.ProjectedTransformation = projectedTransformation;
      // The kind stays Undefined unless a one-step (OneStep) or two-step (Projected)
      // transformation was built.
      set.TransformationSetKind = transformationSetKind;
      // The result replaces any earlier transformationSet only when this point is reached, which
      // the early returns above skip.
      this.transformationSet = set;
    }
    #endregion
  }
  #endregion
}
