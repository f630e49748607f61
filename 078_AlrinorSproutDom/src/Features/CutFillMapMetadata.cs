using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Runtime.ExceptionServices;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Features
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable()]
  public sealed class CutFillMapMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<ICutFillMap> EqualsBuilder = new EqualsBuilder<ICutFillMap>()
        .Include(a => a.ReferenceSurface)
        .Include(a => a.TargetSurface)
        .Include(a => a.CutFillValues)
        .Include(a => a.StandardDeviationCutFill)
        .Include(a => a.MinCutFillValue)
        .Include(a => a.MaxCutFillValue)
        .Include(a => a.CutVolume)
        .Include(a => a.FillVolume)
        .Include(a => a.CutVolumeByTolerance)
        .Include(a => a.FillVolumeByTolerance)
        .Include(a => a.CutArea)
        .Include(a => a.FillArea)
        .Include(a => a.CutAreaByTolerance)
        .Include(a => a.FillAreaByTolerance)
        .Include(a => a.InToleranceRatio)
        .Include(a => a.StandardDeviationCutFillByTolerance)
        .Include(a => a.CalculationOptions)
        .Include(a => a.DirectionKind)
        .Include(a => a.CutFactor)
        .Include(a => a.FillFactor)
        .Include(a => a.MinContourLength)
        .Include(a => a.ContourDecimationTolerance)
        .Include(a => a.ColorMode)
        .Include(a => a.ColorDistributionKind)
        .Compile();

    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    public override Type DomType => typeof(CutFillMap);

    public override Type InterfaceType => typeof(ICutFillMap);

    public static bool AreEqual(ICutFillMap a, ICutFillMap b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return FeatureMetadata.AreEqual(a, b);
      }

      return false;
    }

    /// <inheritdoc />
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ICutFillMap, b as ICutFillMap);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      // Start with inherited members
      var mergedProperties =
          new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IFeature) }));

      // Add the sprout properties
      mergedProperties.Add("ReferenceSurface", new PropertyMetadata<ICutFillMap, string>("ReferenceSurface", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
      mergedProperties.Add("TargetSurface", new PropertyMetadata<ICutFillMap, string>("TargetSurface", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
      mergedProperties.Add("CutFillValues", new PropertyMetadata<ICutFillMap, double[]>("CutFillValues", null, CheckedConstraints<double[]>.Empty, EnforcedConstraints<double[]>.Empty, false));
      mergedProperties.Add("StandardDeviationCutFill", new PropertyMetadata<ICutFillMap, double>("StandardDeviationCutFill", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("MinCutFillValue", new PropertyMetadata<ICutFillMap, double>("MinCutFillValue", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("MaxCutFillValue", new PropertyMetadata<ICutFillMap, double>("MaxCutFillValue", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("CutVolume", new PropertyMetadata<ICutFillMap, double>("CutVolume", new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("FillVolume", new PropertyMetadata<ICutFillMap, double>("FillVolume", new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("CutVolumeByTolerance", new PropertyMetadata<ICutFillMap, double>("CutVolumeByTolerance", new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("FillVolumeByTolerance", new PropertyMetadata<ICutFillMap, double>("FillVolumeByTolerance", new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("CutArea", new PropertyMetadata<ICutFillMap, double>("CutArea", new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("FillArea", new PropertyMetadata<ICutFillMap, double>("FillArea", new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("CutAreaByTolerance", new PropertyMetadata<ICutFillMap, double>("CutAreaByTolerance", new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("FillAreaByTolerance", new PropertyMetadata<ICutFillMap, double>("FillAreaByTolerance", new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("InToleranceRatio", new PropertyMetadata<ICutFillMap, double>("InToleranceRatio", new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("StandardDeviationCutFillByTolerance", new PropertyMetadata<ICutFillMap, double>("StandardDeviationCutFillByTolerance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("Contours", new PropertyMetadata<ICutFillMap, List<IContour>>("Contours", null, CheckedConstraints<List<IContour>>.Empty, EnforcedConstraints<List<IContour>>.Empty, false));
      mergedProperties.Add("CalculationOptions", new PropertyMetadata<ICutFillMap, CutFillMapCalculationOptions>("CalculationOptions", null, CheckedConstraints<CutFillMapCalculationOptions>.Empty, EnforcedConstraints<CutFillMapCalculationOptions>.Empty, false));
      mergedProperties.Add("DirectionKind", new PropertyMetadata<ICutFillMap, CutFillMapDirectionKind>("DirectionKind", null, CheckedConstraints<CutFillMapDirectionKind>.Empty, EnforcedConstraints<CutFillMapDirectionKind>.Empty, false));
      mergedProperties.Add("CutFactor", new PropertyMetadata<ICutFillMap, double>("CutFactor", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("FillFactor", new PropertyMetadata<ICutFillMap, double>("FillFactor", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("ContourInterval", new PropertyMetadata<ICutFillMap, double>("ContourInterval", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("MinContourLength", new PropertyMetadata<ICutFillMap, double>("MinContourLength", new Scale(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new StrictlyPositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("ContourDecimationTolerance", new PropertyMetadata<ICutFillMap, double>("ContourDecimationTolerance", new Scale(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new StrictlyPositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("ContourReferenceLevel", new PropertyMetadata<ICutFillMap, double>("ContourReferenceLevel", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("ContourSmoothingFactor", new PropertyMetadata<ICutFillMap, double>("ContourSmoothingFactor", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      mergedProperties.Add("ColorMode", new PropertyMetadata<ICutFillMap, ColorMode>("ColorMode", null, CheckedConstraints<ColorMode>.Empty, EnforcedConstraints<ColorMode>.Empty, false));
      mergedProperties.Add("ColorDistributionKind", new PropertyMetadata<ICutFillMap, ColorDistributionKind>("ColorDistributionKind", null, CheckedConstraints<ColorDistributionKind>.Empty, EnforcedConstraints<ColorDistributionKind>.Empty, false));
      mergedProperties.Add("ColorRamps", new PropertyMetadata<ICutFillMap, IDictionary<ColorMode, ColorRamp>>("ColorRamps", null, CheckedConstraints<IDictionary<ColorMode, ColorRamp>>.Empty, EnforcedConstraints<IDictionary<ColorMode, ColorRamp>>.Empty, false));
      mergedProperties.Add("ColorDistributionGradientOffset", new PropertyMetadata<ICutFillMap, List<Bucket>>("ColorDistributionGradientOffset", null, CheckedConstraints<List<Bucket>>.Empty, EnforcedConstraints<List<Bucket>>.Empty, false));

      return mergedProperties;
    }
  }
}
