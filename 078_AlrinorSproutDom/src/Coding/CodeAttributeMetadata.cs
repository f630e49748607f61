namespace Alrinor.Sprout.Dom.Coding
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class CodeAttributeMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(CodeAttributeMetadata.CreateProperties));
        private static EqualsBuilder<ICodeAttribute> EqualsBuilder = new EqualsBuilder<ICodeAttribute>().Include<string>(obj => obj.Name).Include<string>(obj => obj.Description).Include<CodeAttributeKind>(obj => obj.AttributeKind).Include<CodeAttributeType>(obj => obj.AttributeType).Include<CodeAttributePhysicalQuantity>(obj => obj.PhysicalQuantity).Include<CodeAttributeRegion>(obj => obj.ValueRegion).Compile();

        public static bool AreEqual(ICodeAttribute a, ICodeAttribute b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICodeAttribute, b as ICodeAttribute);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata> { { "Name", new PropertyMetadata<ICodeAttribute, string>("Name", null, new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()), EnforcedConstraints<string>.Empty, false) }, 
        { "Description", new PropertyMetadata<ICodeAttribute, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }, 
        { "AttributeKind", new PropertyMetadata<ICodeAttribute, CodeAttributeKind>("AttributeKind", null, CheckedConstraints<CodeAttributeKind>.Empty, EnforcedConstraints<CodeAttributeKind>.Empty, false) }, 
        { "AttributeType", new PropertyMetadata<ICodeAttribute, CodeAttributeType>("AttributeType", null, CheckedConstraints<CodeAttributeType>.Empty, EnforcedConstraints<CodeAttributeType>.Empty, false) }, 
        { "PhysicalQuantity", new PropertyMetadata<ICodeAttribute, CodeAttributePhysicalQuantity>("PhysicalQuantity", null, CheckedConstraints<CodeAttributePhysicalQuantity>.Empty, EnforcedConstraints<CodeAttributePhysicalQuantity>.Empty, false) }, 
        { "MeasureRange", new PropertyMetadata<ICodeAttribute, MeasureBase>("MeasureRange", null, CheckedConstraints<MeasureBase>.Empty, EnforcedConstraints<MeasureBase>.Empty, false) }, 
        { "ValueRegion", new PropertyMetadata<ICodeAttribute, CodeAttributeRegion>("ValueRegion", null, CheckedConstraints<CodeAttributeRegion>.Empty, EnforcedConstraints<CodeAttributeRegion>.Empty, false) }, 
        { "ValueList", new PropertyMetadata<ICodeAttribute, object>("ValueList", null, CheckedConstraints<object>.Empty, EnforcedConstraints<object>.Empty, false) }, 
        { "Domain", new PropertyMetadata<ICodeAttribute, object>("Domain", null, CheckedConstraints<object>.Empty, EnforcedConstraints<object>.Empty, false) }, 
        { "Range", new PropertyMetadata<ICodeAttribute, object>("Range", null, CheckedConstraints<object>.Empty, EnforcedConstraints<object>.Empty, false) }, 
        { "Sterling", new PropertyMetadata<ICodeAttribute, List<object>>("Sterling", null, CheckedConstraints<List<object>>.Empty, EnforcedConstraints<List<object>>.Empty, false) } };
        }

        public CodeAttributeMetadata()
        {
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override System.Type DomType
        {
            get
            {
                return typeof(CodeAttribute);
            }
        }

        public override System.Type InterfaceType
        {
            get
            {
                return typeof(ICodeAttribute);
            }
        }
    }
}
