using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using HeXml17 = Alrinor.Sprout.Data.LandXml.HeXml.V17;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml17FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Builds UTM parameters from an untyped projection object. A null input returns null instead
    /// of a default projection.
    /// </summary>
    private static IProjectionParam CreateUtmProjectionParameters(
      object hexagonUtmProjection)
    {
      if (hexagonUtmProjection == null)
        return (IProjectionParam) null;
      return (IProjectionParam) new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm()
      {
        // An unrecognised hemisphere becomes Unknown instead of failing the import.
#if OTHER_DOMAIN_VERSION // UtmProjection.GetHemisphere stands in no part
        Hemisphere = HeXml17FileImport.ToHemisphere(UtmProjection.GetHemisphere(hexagonUtmProjection)),
#endif
#if OTHER_DOMAIN_VERSION // Utm.CentralMeridian, UtmProjection.GetCentralMeridian stand in no part
        CentralMeridian = NorthingEasting.GetAzimuth(UtmProjection.GetCentralMeridian(hexagonUtmProjection))
#endif
      };
    }

    /// <summary>
    /// Maps the file's angle choice to the model's angle kind.
    /// </summary>
    private static AngleKind ToAngleKind(HeXml17.AngleChoiceType hexagonAngleChoice)
    {
      // The default enum value is checked first and maps to Tilt. Only alpha maps to Alpha, and
      // every other choice maps to None.
      if (hexagonAngleChoice == default (HeXml17.AngleChoiceType))
        return AngleKind.Tilt;
      return hexagonAngleChoice == HeXml17.AngleChoiceType.alpha ? AngleKind.Alpha : AngleKind.None;
    }

    /// <summary>
    /// Maps the file's use kind to control point usage, where the 1d, 2d and 3d kinds stand for
    /// height, horizontal and spatial use.
    /// </summary>
    private static ControlPointUsage ToControlPointUsage(HeXml17.UseKind useKind)
    {
      switch (useKind)
      {
        case HeXml17.UseKind.none:
          return ControlPointUsage.Ignored;
        case HeXml17.UseKind.Item1d:
          return ControlPointUsage.Height;
        case HeXml17.UseKind.Item2d:
          return ControlPointUsage.HorizontalPosition;
        case HeXml17.UseKind.Item3d:
          return ControlPointUsage.Spatial;
        // Unrecognised use kinds are treated like none, so such a pair does not take part.
        default:
          return ControlPointUsage.Ignored;
      }
    }

    /// <summary>
    /// Maps the model kind of the coordinate system. Values not listed become Unknown.
    /// </summary>
    private static CscsModelKind ToCscsModelKind(HeXml17.CscsModelKindType cscsModelKind)
    {
      switch (cscsModelKind)
      {
        case HeXml17.CscsModelKindType.geodetic:
          return CscsModelKind.Geodetic;
        case HeXml17.CscsModelKindType.grid:
          return CscsModelKind.Grid;
        case HeXml17.CscsModelKindType.ellipsoidal:
          return CscsModelKind.Ellipsoidal;
        case HeXml17.CscsModelKindType.cartesian:
          return CscsModelKind.Cartesian;
        default:
          return CscsModelKind.Unknown;
      }
    }

    /// <summary>
    /// Maps the named custom projections one to one. Anything not listed becomes None.
    /// </summary>
    private static CustomizedProjectionKind ToCustomizedProjectionKind(
      HeXml17.CustomizedProjectionKind haexagonCustomizedProjectionKind)
    {
      switch (haexagonCustomizedProjectionKind)
      {
        case HeXml17.CustomizedProjectionKind.Swiss:
          return CustomizedProjectionKind.Swiss;
        case HeXml17.CustomizedProjectionKind.NewZealand:
          return CustomizedProjectionKind.NewZealand;
        case HeXml17.CustomizedProjectionKind.MalayanRSO:
          return CustomizedProjectionKind.MalayanRSO;
        case HeXml17.CustomizedProjectionKind.Hungarian:
          return CustomizedProjectionKind.Hungarian;
        case HeXml17.CustomizedProjectionKind.Dutch:
          return CustomizedProjectionKind.Dutch;
        case HeXml17.CustomizedProjectionKind.FinishKKJ:
          return CustomizedProjectionKind.FinishKKJ;
        case HeXml17.CustomizedProjectionKind.Swiss95:
          return CustomizedProjectionKind.Swiss95;
        case HeXml17.CustomizedProjectionKind.DKBornholm:
          return CustomizedProjectionKind.DenmarkBornholm;
        case HeXml17.CustomizedProjectionKind.DKJylland:
          return CustomizedProjectionKind.DenmarkJylland;
        case HeXml17.CustomizedProjectionKind.DKSjelland:
          return CustomizedProjectionKind.DenmarkSjelland;
        case HeXml17.CustomizedProjectionKind.SKKrovak:
          return CustomizedProjectionKind.SKKrovak;
        case HeXml17.CustomizedProjectionKind.RomaniaST70:
          return CustomizedProjectionKind.RomaniaStereo70;
        case HeXml17.CustomizedProjectionKind.DKS34Bornholm:
          return CustomizedProjectionKind.DenmarkBornholmS34;
        case HeXml17.CustomizedProjectionKind.DKS34Jylland:
          return CustomizedProjectionKind.DenmarkJyllandS34;
        case HeXml17.CustomizedProjectionKind.DKS34Sjelland:
          return CustomizedProjectionKind.DenmarkSjellandS34;
        case HeXml17.CustomizedProjectionKind.CzechSJTSK:
          return CustomizedProjectionKind.SKCzechJTSK;
        default:
          return CustomizedProjectionKind.None;
      }
    }

    /// <summary>
    /// Maps the hemisphere, with Unknown for any value other than north or south.
    /// </summary>
    private static Hemisphere ToHemisphere(HeXml17.HemisphereType hemisphere)
    {
      switch (hemisphere)
      {
        case HeXml17.HemisphereType.north:
          return Hemisphere.North;
        case HeXml17.HemisphereType.south:
          return Hemisphere.South;
        default:
          return Hemisphere.Unknown;
      }
    }

    /// <summary>
    /// Maps the residual distribution kind from the coordinate-system type enum. Unlisted values
    /// fall back to None, the same result as no distribution.
    /// </summary>
    private static ResidualDistributionKind ToResidualDistributionKind(
      HeXml17.ResidualDistrKindType hexagonResidualDistributionKind)
    {
      switch (hexagonResidualDistributionKind)
      {
        case HeXml17.ResidualDistrKindType.nodistribution:
          return ResidualDistributionKind.None;
        case HeXml17.ResidualDistrKindType.distributionwith1distance:
          return ResidualDistributionKind.Distance;
        case HeXml17.ResidualDistrKindType.distributionwith1distance2:
          return ResidualDistributionKind.SquareDistance;
        case HeXml17.ResidualDistrKindType.distributionwith1distance32:
          return ResidualDistributionKind.SquareRootDistancePow3;
        case HeXml17.ResidualDistrKindType.multiquadraticdistribution:
          return ResidualDistributionKind.MultiQuadratic;
        default:
          return ResidualDistributionKind.None;
      }
    }

    /// <summary>
    /// Maps the same kinds from the file's other residual distribution enum, using the same None
    /// fallback.
    /// </summary>
    private static ResidualDistributionKind ToResidualDistributionKind(
      HeXml17.ResidualDistributionKind hexagonResidualDistributionKind)
    {
      switch (hexagonResidualDistributionKind)
      {
        case HeXml17.ResidualDistributionKind.None:
          return ResidualDistributionKind.None;
        case HeXml17.ResidualDistributionKind.Item1s:
          return ResidualDistributionKind.Distance;
        case HeXml17.ResidualDistributionKind.Item1s2:
          return ResidualDistributionKind.SquareDistance;
        case HeXml17.ResidualDistributionKind.Item1s32:
          return ResidualDistributionKind.SquareRootDistancePow3;
        case HeXml17.ResidualDistributionKind.Multiquatratic:
          return ResidualDistributionKind.MultiQuadratic;
        default:
          return ResidualDistributionKind.None;
      }
    }

    /// <summary>
    /// Maps the transformation model, with Default for any value that is not listed.
    /// </summary>
    private static TransformationModelKind ToTransformationModelKind(
      HeXml17.TransformationModelType hexagonTransformationModelType)
    {
      switch (hexagonTransformationModelType)
      {
        case HeXml17.TransformationModelType.transformation:
          return TransformationModelKind.Transformation;
        case HeXml17.TransformationModelType.molodensky:
          return TransformationModelKind.Molodensky;
        default:
          return TransformationModelKind.Default;
      }
    }

    /// <summary>
    /// Maps the file's coordinate-system type to the model's transformation set kind.
    /// </summary>
    private static TransformationSetKind ToTransformationSetKind(
      HeXml17.CoordinateSystemType hexagonCoordinateSystemType)
    {
      switch (hexagonCoordinateSystemType)
      {
        case HeXml17.CoordinateSystemType.classic:
          return TransformationSetKind.Classic;
        // The one-step system type maps to MixedClassic.
        case HeXml17.CoordinateSystemType.Item1step:
          return TransformationSetKind.MixedClassic;
        // The two-step system type maps to MixedTwoStep.
        case HeXml17.CoordinateSystemType.Item2step:
          return TransformationSetKind.MixedTwoStep;
        // Any other system type, including values added later, maps to Altered rather than to an
        // unknown kind.
        default:
          return TransformationSetKind.Altered;
      }
    }

    /// <summary>
    /// Builds one-dimensional approximation parameters. A missing element returns null, so the
    /// caller must accept no transformation.
    /// </summary>
    private ITransformationParam CreateApprox1DTransformationParameters(
      HeXml17.Approx1DTransformationType hexagonApproxTransformation)
    {
      if (hexagonApproxTransformation == null)
        return (ITransformationParam) null;
      Approx1D approx1D = new Approx1D();
#if OTHER_DOMAIN_VERSION // Approx1D.AngleKind stands in no part
      approx1D.AngleKind = HeXml17FileImport.ToAngleKind(hexagonApproxTransformation.parA);
#endif
#if OTHER_DOMAIN_VERSION // Approx1D.AngleParameters stands in no part
      approx1D.AngleParameters = HeXml17FileImport.CreateAngularApproximationParameters(hexagonApproxTransformation);
#endif
      approx1D.C = hexagonApproxTransformation.parC;
      // The barycentre is stored as (N, E), with northing first, and both are converted with the
      // importer's linear unit.
      approx1D.Barycentre = new Alrinor.Sprout.Math.Vector2D(hexagonApproxTransformation.posBaryX.ToDistance(this.LinearUnit), hexagonApproxTransformation.posBaryY.ToDistance(this.LinearUnit));
      approx1D.HeightKind = HeXml17FileImport.ToHeightKind(hexagonApproxTransformation.heightKind);
      return (ITransformationParam) approx1D;
    }

    /// <summary>
    /// Builds Cassini-Soldner parameters. Distances use the linear unit and angles use the
    /// latitude/longitude angular unit. A missing element returns null.
    /// </summary>
    private IProjectionParam CreateCassiniSoldnerProjectionParameters(
      HeXml17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
    {
      if (hexagonCassiniSoldnerProjection == null)
        return (IProjectionParam) null;
      return (IProjectionParam) new CassiniSoldner()
      {
#if OTHER_DOMAIN_VERSION // CassiniSoldner.FalseEasting stands in no part
        FalseEasting = SproutXmlPlainDistance.GetValue(HeXml17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection.GetFalseEasting(hexagonCassiniSoldnerProjection), this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // CassiniSoldner.FalseNorthing stands in no part
        FalseNorthing = Alrinor.Sprout.Math.Units.Extensions.ToDistance(HeXml17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection.GetFalseNorthing(hexagonCassiniSoldnerProjection), this.LinearUnit),
#endif
        Lambda0 = hexagonCassiniSoldnerProjection.lambda0.ToAngle(this.LatLongAngularUnit),
        Phi0 = hexagonCassiniSoldnerProjection.phi0.ToAngle(this.LatLongAngularUnit)
      };
    }

#if OTHER_VERSION // another version of CreateControlPointPair(...Helmert3DTransformationCommonPointPairCart); the one built is in HeXml17FileImport.ProjectionParameters.cs
    /// <summary>
    /// Builds a control point pair from a Helmert 3D common point pair, resolving each side to a
    /// stored point where possible.
    /// </summary>
    private IControlPointPair CreateControlPointPair(
      HeXml17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart hexagonControlPointPair)
    {
      // Both points start as null and are filled either from a stored point or from the pair's
      // coordinates. The finished pair never holds a null point.
      IControlPoint controlPointA = (IControlPoint) null;
      IControlPoint controlPointB = (IControlPoint) null;
      // A stored technical point, looked up by name, takes priority over the coordinates in the
      // pair. An empty or null name skips the lookup.
      if (!string.IsNullOrEmpty(hexagonControlPointPair.cgPointAName))
      {
        TechnicalPoint technicalPointA = this.GetTechnicalPoint(hexagonControlPointPair.cgPointAName);
        if (technicalPointA != null)
          controlPointA = (IControlPoint) new ControlPoint(technicalPointA);
      }
      if (!string.IsNullOrEmpty(hexagonControlPointPair.cgPointBName))
      {
        TechnicalPoint technicalPointB = this.GetTechnicalPoint(hexagonControlPointPair.cgPointBName);
        if (technicalPointB != null)
          controlPointB = (IControlPoint) new ControlPoint(technicalPointB);
      }
      // This fallback runs when the pair names no stored point A, or when the name finds no
      // technical point. In that case point A is built from the pair's system A coordinates.
      if (controlPointA == null)
      {
        ControlPoint controlPoint = new ControlPoint();
        controlPoint.Id = hexagonControlPointPair.systemAPtId;
        // The position gets a newly constructed coordinate reference system based on sourceCrsA.
        // X, Y and Z are read in the importer's linear unit, and the point is always marked
        // spatial.
        controlPoint.Position = new Alrinor.Sprout.Dom.Position(new Alrinor.Sprout.Dom.CoordinateReferenceSystem((Alrinor.Sprout.Dom.CoordinateReferenceSystem) this.sourceCrsA), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.systemAX, this.LinearUnit), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.systemAY, this.LinearUnit), Alrinor.Sprout.Math.Units.Extensions.ToDistance(hexagonControlPointPair.systemAZ, this.LinearUnit), DimensionKind.Spatial);
        controlPoint.PointRole = PointRole.ControlPoint;
        controlPointA = (IControlPoint) controlPoint;
        // The height kind goes on the new point's CRS after the position is set, so each built
        // point carries the height kind read for side A.
        controlPointA.Position.CRS.HeightKind = HeXml17FileImport.ToHeightKind(hexagonControlPointPair.heightKindA);
      }
      // Same fallback as for point A, but it uses sourceCrsB, the system B coordinates and
      // heightKindB.
      if (controlPointB == null)
      {
        ControlPoint controlPoint = new ControlPoint();
        controlPoint.Id = hexagonControlPointPair.systemBPtId;
        controlPoint.Position = new Alrinor.Sprout.Dom.Position(new Alrinor.Sprout.Dom.CoordinateReferenceSystem((Alrinor.Sprout.Dom.CoordinateReferenceSystem) this.sourceCrsB), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.systemBX, this.LinearUnit), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.systemBY, this.LinearUnit), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.systemBZ, this.LinearUnit), DimensionKind.Spatial);
        controlPoint.PointRole = PointRole.ControlPoint;
        controlPointB = (IControlPoint) controlPoint;
        // The height kind is applied to this point's own CRS, taken from the pair's side B.
        controlPointB.Position.CRS.HeightKind = HeXml17FileImport.ToHeightKind(hexagonControlPointPair.heightKindB);
      }
      ControlPointPair controlPointPair = new ControlPointPair();
      // The usage comes from the pair's codeVersion field. Unknown values end up as Ignored.
      controlPointPair.ControlPointUsage = HeXml17FileImport.ToControlPointUsage(hexagonControlPointPair.codeVersion);
      controlPointPair.ControlPointA = controlPointA;
      controlPointPair.ControlPointB = controlPointB;
      // The residual is a three-component vector converted into the importer's linear unit.
      controlPointPair.Residual = new Alrinor.Sprout.Math.Vector3D(SproutXmlPlainDistance.GetValue(hexagonControlPointPair.residualX, this.LinearUnit), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.residualY, this.LinearUnit), SproutXmlPlainDistance.GetValue(hexagonControlPointPair.residualZ, this.LinearUnit));
      return (IControlPointPair) controlPointPair;
    }
#endif
  }
}
