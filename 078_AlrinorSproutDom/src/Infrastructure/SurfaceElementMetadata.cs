namespace Alrinor.Sprout.Dom.Infrastructure
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Volume;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>Dom metadata for <see cref="ISurfaceElement"/>.</summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SurfaceElementMetadata : MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        private static EqualsBuilder<ISurfaceElement> EqualsBuilder;

        static SurfaceElementMetadata()
        {
            properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ISurfaceElement>().Include(a => a.Name).Include(a => a.Description).Include(a => a.LocatedBy).Include(a => a.Surface).Include(a => a.Boundary).Include(a => a.StylePicker).Include(a => a.Style).Include(a => a.Layer).Compile();
        }
    
        /// <inheritdoc />
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties => properties.Value;
    
        /// <inheritdoc />
        public override System.Type DomType => typeof(SurfaceElement);
    
        /// <inheritdoc />
        public override System.Type InterfaceType => typeof(ISurfaceElement);

        /// <summary>Compares two <see cref="ISurfaceElement"/> instances by their interface properties.</summary>
        public static bool AreEqual(ISurfaceElement a, ISurfaceElement b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ISurfaceElement, b as ISurfaceElement);
        }
    
        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();
        
            properties.Add(nameof(ISurfaceElement.Name), new PropertyMetadata<ISurfaceElement, string>(nameof(ISurfaceElement.Name), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add(nameof(ISurfaceElement.Description), new PropertyMetadata<ISurfaceElement, string>(nameof(ISurfaceElement.Description), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add(nameof(ISurfaceElement.LocatedBy), new PropertyMetadata<ISurfaceElement, IAlignment>(nameof(ISurfaceElement.LocatedBy), null, CheckedConstraints<IAlignment>.Empty, EnforcedConstraints<IAlignment>.Empty, false));
            properties.Add(nameof(ISurfaceElement.Surface), new PropertyMetadata<ISurfaceElement, string>(nameof(ISurfaceElement.Surface), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add(nameof(ISurfaceElement.Boundary), new PropertyMetadata<ISurfaceElement, Polygon>(nameof(ISurfaceElement.Boundary), null, CheckedConstraints<Polygon>.Empty, EnforcedConstraints<Polygon>.Empty, false));
            properties.Add(nameof(ISurfaceElement.StylePicker), new PropertyMetadata<ISurfaceElement, IFeatureStylePicker>(nameof(ISurfaceElement.StylePicker), null, CheckedConstraints<IFeatureStylePicker>.Empty, EnforcedConstraints<IFeatureStylePicker>.Empty, false));
            properties.Add(nameof(ISurfaceElement.Style), new PropertyMetadata<ISurfaceElement, IFeatureStyle>(nameof(ISurfaceElement.Style), null, CheckedConstraints<IFeatureStyle>.Empty, EnforcedConstraints<IFeatureStyle>.Empty, false));
            properties.Add(nameof(ISurfaceElement.Layer), new PropertyMetadata<ISurfaceElement, ILayer>(nameof(ISurfaceElement.Layer), null, new CheckedConstraints<ILayer>(new ICheckableConstraint<ILayer>[] {new IsNotOfTypeConstraint(typeof(IClippingBox))}), EnforcedConstraints<ILayer>.Empty, false));
        
            return properties;
        }
    
        /// <inheritdoc />
        public SurfaceElementMetadata()
        {
        }
    }
}
