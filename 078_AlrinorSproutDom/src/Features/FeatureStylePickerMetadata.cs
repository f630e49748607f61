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
    public sealed class FeatureStylePickerMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IFeatureStylePicker> EqualsBuilder;

        static FeatureStylePickerMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IFeatureStylePicker>()
                .Include(p => p.StrokeColorSource)
                .Include(p => p.StrokeThicknessSource)
                .Include(p => p.StrokePatternSource)
                .Include(p => p.ShadingColorSource)
                .Include(p => p.ShadingPatternSource)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(FeatureStylePicker); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IFeatureStylePicker); }
        }

        public static bool AreEqual(IFeatureStylePicker a, IFeatureStylePicker b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IFeatureStylePicker, b as IFeatureStylePicker);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IFeatureStylePicker.StrokeColorSource), new PropertyMetadata<IFeatureStylePicker, FeatureStyleSource>(nameof(IFeatureStylePicker.StrokeColorSource), (MeasureBase)null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false) },
                { nameof(IFeatureStylePicker.StrokeThicknessSource), new PropertyMetadata<IFeatureStylePicker, FeatureStyleSource>(nameof(IFeatureStylePicker.StrokeThicknessSource), (MeasureBase)null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false) },
                { nameof(IFeatureStylePicker.StrokePatternSource), new PropertyMetadata<IFeatureStylePicker, FeatureStyleSource>(nameof(IFeatureStylePicker.StrokePatternSource), (MeasureBase)null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false) },
                { nameof(IFeatureStylePicker.ShadingColorSource), new PropertyMetadata<IFeatureStylePicker, FeatureStyleSource>(nameof(IFeatureStylePicker.ShadingColorSource), (MeasureBase)null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false) },
                { nameof(IFeatureStylePicker.ShadingPatternSource), new PropertyMetadata<IFeatureStylePicker, FeatureStyleSource>(nameof(IFeatureStylePicker.ShadingPatternSource), (MeasureBase)null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false) }
            };
        }
    }
}
