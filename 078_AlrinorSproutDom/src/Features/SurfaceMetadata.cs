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
        TypeMetadataProvider.Instance.GetMergedProperties(new []{typeof(IFeature)})
      );
            properties.Add(nameof(ISurface.SurfaceKind), new PropertyMetadata<ISurface, SurfaceKind>(nameof(ISurface.SurfaceKind), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Boundaries), new PropertyMetadata<ISurface, List<IBoundary>>(nameof(ISurface.Boundaries), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Breaklines), new PropertyMetadata<ISurface, List<IBreakline>>(nameof(ISurface.Breaklines), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.Contours), new PropertyMetadata<ISurface, List<IContour>>(nameof(ISurface.Contours), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.UnconstrainedMesh), new PropertyMetadata<ISurface, IUnconstrainedMesh>(nameof(ISurface.UnconstrainedMesh), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.References), new PropertyMetadata<ISurface, List<ISurfaceReference>>(nameof(ISurface.References), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MinTriangleSize), new PropertyMetadata<ISurface, double>(nameof(ISurface.MinTriangleSize), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MaxTriangleSize), new PropertyMetadata<ISurface, double>(nameof(ISurface.MaxTriangleSize), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MeshingMethod), new PropertyMetadata<ISurface, MeshingMethod>(nameof(ISurface.MeshingMethod), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.NormalCalculationMethod), new PropertyMetadata<ISurface, MeshNormalCalculationMethod>(nameof(ISurface.NormalCalculationMethod), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MinorContourInterval), new PropertyMetadata<ISurface, double>(nameof(ISurface.MinorContourInterval), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MajorContourFrequency), new PropertyMetadata<ISurface, int>(nameof(ISurface.MajorContourFrequency), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.ContourSmoothingKind), new PropertyMetadata<ISurface, ContourSmoothingKind>(nameof(ISurface.ContourSmoothingKind), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MinNumberOfContourPoints), new PropertyMetadata<ISurface, int>(nameof(ISurface.MinNumberOfContourPoints),null,new CheckedConstraints<int>(new PositiveConstraint<int>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.ApplyMinContourEdgeLength), new PropertyMetadata<ISurface, bool>(nameof(ISurface.ApplyMinContourEdgeLength), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MinContourEdgeLength), new PropertyMetadata<ISurface, double>(nameof(ISurface.MinContourEdgeLength),null,new CheckedConstraints<double>( new PositiveConstraint<double>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.MaxContourEdgeLength), new PropertyMetadata<ISurface, double>(nameof(ISurface.MaxContourEdgeLength), null, new CheckedConstraints<double>(new PositiveConstraint<double>()), enforcedConstraints: null));
            properties.Add(nameof(ISurface.ContourSmoothingIntensity), new PropertyMetadata<ISurface, int>(nameof(ISurface.ContourSmoothingIntensity), null, CheckedConstraints<int>.Empty, new EnforcedConstraints<int>(new IntegerWrapConstraint(0, 20))));
            properties.Add(nameof(ISurface.ColorSchema), new PropertyMetadata<ISurface, SurfaceColorSchema>(nameof(ISurface.ColorSchema), measure: null, checkedConstraints: null, enforcedConstraints: null));
            properties.Add(nameof(ISurface.MvsProcessingResult), new PropertyMetadata<ISurface, IMvsProcessingSurfaceResult>(nameof(ISurface.MvsProcessingResult), measure: null, checkedConstraints: null, enforcedConstraints: null));
            return properties;
    }

    public SurfaceMetadata()
    {
    }
  }
}
