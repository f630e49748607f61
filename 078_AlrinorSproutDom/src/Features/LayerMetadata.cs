using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LayerMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ILayer> EqualsBuilder;

        static LayerMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ILayer>()
                .Include(p => p.Name)
                .Include(p => p.Description)
                .Include(p => p.DrawOrder)
                .Include(p => p.LayerKind)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(Layer); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ILayer); }
        }

        public override Type BareType
        {
            get { return typeof(Layer); }
        }

        public static bool AreEqual(ILayer a, ILayer b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILayer, b as ILayer);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            result.Add(nameof(ILayer.Name), new PropertyMetadata<ILayer, string>(nameof(ILayer.Name), (MeasureBase)null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint(), new NotEmptyConstraint() }), EnforcedConstraints<string>.Empty, false));
            result.Add(nameof(ILayer.Description), new PropertyMetadata<ILayer, string>(nameof(ILayer.Description), (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            result.Add(nameof(ILayer.IsVisible), new PropertyMetadata<ILayer, bool>(nameof(ILayer.IsVisible), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            result.Add(nameof(ILayer.IsLocked), new PropertyMetadata<ILayer, bool>(nameof(ILayer.IsLocked), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            result.Add(nameof(ILayer.IsFrozen), new PropertyMetadata<ILayer, bool>(nameof(ILayer.IsFrozen), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            result.Add(nameof(ILayer.IsExportable), new PropertyMetadata<ILayer, bool>(nameof(ILayer.IsExportable), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            result.Add(nameof(ILayer.IsPlottable), new PropertyMetadata<ILayer, bool>(nameof(ILayer.IsPlottable), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            result.Add(nameof(ILayer.DrawOrder), new PropertyMetadata<ILayer, int>(nameof(ILayer.DrawOrder), (MeasureBase)null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            result.Add(nameof(ILayer.LayerKind), new PropertyMetadata<ILayer, LayerKind>(nameof(ILayer.LayerKind), (MeasureBase)null, CheckedConstraints<LayerKind>.Empty, EnforcedConstraints<LayerKind>.Empty, false));
            result.Add(nameof(ILayer.Style), new PropertyMetadata<ILayer, IFeatureStyle>(nameof(ILayer.Style), (MeasureBase)null, CheckedConstraints<IFeatureStyle>.Empty, EnforcedConstraints<IFeatureStyle>.Empty, false));
            return result;
        }
    }
}
