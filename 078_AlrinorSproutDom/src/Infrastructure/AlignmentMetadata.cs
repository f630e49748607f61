namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AlignmentMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType => typeof(Alignment);

        public override Type InterfaceType => typeof(IAlignment);

        private static EqualsBuilder<IAlignment> EqualsBuilder;

        static AlignmentMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IAlignment>()
            .Include(x => x.Description)
            .Include(x => x.AlignmentFlags)
            .Include(x => x.StartDistanceAlong)
            .Include(x => x.StationEquations)
            .Include(x => x.Horizontal)
            .Include(x => x.Vertical)
            .Include(x => x.Alignment3D)
            .Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public static bool AreEqual(IAlignment a, IAlignment b) => EqualsBuilder.AreInterfaceEqual(a, b) && FeatureMetadata.AreEqual((IFeature)a, (IFeature)b);

        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IAlignment, b as IAlignment);

        private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>(
        TypeMetadataProvider.Instance.GetMergedProperties(typeof(IFeature)))
        {
            { nameof(IAlignment.Description), new PropertyMetadata<IAlignment, string>(nameof(IAlignment.Description), measure: null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty) },
            { nameof(IAlignment.AlignmentFlags), new PropertyMetadata<IAlignment, AlignmentFlags>(nameof(IAlignment.AlignmentFlags), measure: null, CheckedConstraints<AlignmentFlags>.Empty, EnforcedConstraints<AlignmentFlags>.Empty) },
            { nameof(IAlignment.StartDistanceAlong), new PropertyMetadata<IAlignment, double>(nameof(IAlignment.StartDistanceAlong), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
            { nameof(IAlignment.StationEquations), new PropertyMetadata<IAlignment, List<IStationEquation>>(nameof(IAlignment.StationEquations), measure: null, CheckedConstraints<List<IStationEquation>>.Empty, EnforcedConstraints<List<IStationEquation>>.Empty) },
            { nameof(IAlignment.Horizontal), new PropertyMetadata<IAlignment, IHorizontalAlignment>(nameof(IAlignment.Horizontal), measure: null, CheckedConstraints<IHorizontalAlignment>.Empty, EnforcedConstraints<IHorizontalAlignment>.Empty) },
            { nameof(IAlignment.Vertical), new PropertyMetadata<IAlignment, IVerticalAlignment>(nameof(IAlignment.Vertical), measure: null, CheckedConstraints<IVerticalAlignment>.Empty, EnforcedConstraints<IVerticalAlignment>.Empty) },
            { nameof(IAlignment.Alignment3D), new PropertyMetadata<IAlignment, IAlignment3D>(nameof(IAlignment.Alignment3D), measure: null, CheckedConstraints<IAlignment3D>.Empty, EnforcedConstraints<IAlignment3D>.Empty) },
        };
    }
}
