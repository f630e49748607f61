namespace Alrinor.Sprout.Dom.Features
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using NLog;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using System.CodeDom.Compiler;

  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Geometry.Contracts;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class SurfaceMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    private static readonly EqualsBuilder<ISurface> EqualsBuilder;

    static SurfaceMetadata()
    {
      EqualsBuilder = new EqualsBuilder<ISurface>()
        .Include(a=>a.SurfaceKind)
        .Include(a=>a.MeshingMethod)
        .Include(a=>a.NormalCalculationMethod)
        .Compile();
    }

    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(Surface);

        public override Type InterfaceType => typeof(ISurface);

    public static bool AreEqual(ISurface a, ISurface b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b)
          && FeatureMetadata.AreEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ISurface, b as ISurface);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var properties = new Dictionary<string, IPropertyMetadata>(
        TypeMetadataProvider.Instance.GetMergedProperties(new []{typeof(IFeatureEntity)})
      );
            properties.Add(nameof(ISurface.SurfaceKind), new PropertyMetadata<ISurface, SurfaceKind>(nameof(ISurface.SurfaceKind), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Boundaries), new PropertyMetadata<ISurface, List<IBoundary>>(nameof(ISurface.Boundaries), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Breaklines), new PropertyMetadata<ISurface, List<IBreakline>>(nameof(ISurface.Breaklines), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Contours), new PropertyMetadata<ISurface, List<IContour>>(nameof(ISurface.Contours), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Mesh), new PropertyMetadata<ISurface, IUnconstrainedMesh>(nameof(ISurface.Mesh), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Surfaces), new PropertyMetadata<ISurface, List<ISurfaceReference>>(nameof(ISurface.Surfaces), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Area), new PropertyMetadata<ISurface, double>(nameof(ISurface.Area), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.DefaultHeight), new PropertyMetadata<ISurface, double>(nameof(ISurface.DefaultHeight), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MeshingMethod), new PropertyMetadata<ISurface, MeshingMethod>(nameof(ISurface.MeshingMethod), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.NormalCalculationMethod), new PropertyMetadata<ISurface, MeshNormalCalculationMethod>(nameof(ISurface.NormalCalculationMethod), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.SamplingRadius), new PropertyMetadata<ISurface, double>(nameof(ISurface.SamplingRadius), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.SparseContourInterval), new PropertyMetadata<ISurface, int>(nameof(ISurface.SparseContourInterval), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.ContourSmoothing), new PropertyMetadata<ISurface, ContourSmoothingKind>(nameof(ISurface.ContourSmoothing), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.SmoothingFactor), new PropertyMetadata<ISurface, int>(nameof(ISurface.SmoothingFactor),null,new CheckedConstraints<int>(new PositiveConstraint<int>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.DeriveQualityMeasures), new PropertyMetadata<ISurface, bool>(nameof(ISurface.DeriveQualityMeasures), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MaximumAreaGradient), new PropertyMetadata<ISurface, double>(nameof(ISurface.MaximumAreaGradient),null,new CheckedConstraints<double>( new PositiveConstraint<double>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.MaximumFlatTriangleAreaFactor), new PropertyMetadata<ISurface, double>(nameof(ISurface.MaximumFlatTriangleAreaFactor), null, new CheckedConstraints<double>(new PositiveConstraint<double>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.DensificationFactor), new PropertyMetadata<ISurface, int>(nameof(ISurface.DensificationFactor), null, CheckedConstraints<int>.Empty, new EnforcedConstraints<int>(new IntegerWrapConstraint(0, 20))));
            properties.Add(nameof(ISurface.SurfaceColorSchema), new PropertyMetadata<ISurface, SurfaceColorSchema>(nameof(ISurface.SurfaceColorSchema), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MvsProcessingResult), new PropertyMetadata<ISurface, IMvsProcessingSurfaceResult>(nameof(ISurface.MvsProcessingResult), measure: null, checkedConstraints: null, enforcedConstraints: null));
            return properties;
    }

    public SurfaceMetadata()
    {
    }
  }
}
