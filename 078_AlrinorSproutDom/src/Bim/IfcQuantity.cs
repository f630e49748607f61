namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(IfcQuantityMetadata))]
    public class IfcQuantity : IfcProperty, IIfcQuantity, IEquatable<IIfcRoot>, IEquatable<IIfcProperty>, IEquatable<IIfcQuantity>, IEquatable<IfcQuantity>
    {
        private static EqualsBuilder<IfcQuantity> EqualsBuilder;

        private static HashCodeBuilder<IfcQuantity> HashCodeBuilder;

        [DataMember(Name = "v")]
        private object value;

        [DataMember(Name = "m")]
        private MeasureBase measure;

        static IfcQuantity()
        {
            EqualsBuilder = new EqualsBuilder<IfcQuantity>().Include<object>(p => p.Value).Compile();
            HashCodeBuilder = new HashCodeBuilder<IfcQuantity>().Include<object>(p => p.Value).Compile();
        }

        public IfcQuantity()
        {
        }

        public IfcQuantity(IfcQuantity other)
        {
            CloneFrom(other);
        }

        public object Value
        {
            get { return this.value; }
            set
            {
                ThrowIfReadOnly();
                this.value = value;
            }
        }

        public MeasureBase Measure
        {
            get { return this.measure; }
            set
            {
                ThrowIfReadOnly();
                this.measure = value;
            }
        }

        public bool Equals(IfcQuantity other)
        {
            if (!base.Equals((IfcProperty)other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IfcQuantity);
        }

        public bool Equals(IIfcQuantity other)
        {
            return IfcQuantityMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public IfcQuantity AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public IfcQuantity AsConstant()
        {
            MakeConstant();
            return this;
        }
    }

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcQuantityMetadata : MetadataObject
    {
        private static Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IIfcQuantity> EqualsBuilder;

        static IfcQuantityMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IIfcQuantity>().Include<object>(p => p.Value).Compile();
            properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(IfcQuantity);

        public override Type InterfaceType => typeof(IIfcQuantity);

        public static bool AreEqual(IIfcQuantity a, IIfcQuantity b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return IfcPropertyMetadata.AreEqual((IIfcProperty)a, (IIfcProperty)b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IIfcQuantity, b as IIfcQuantity);
        }

        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IIfcProperty) }))
            {
                { "Value", new PropertyMetadata<IIfcQuantity, object>("Value", (MeasureBase)null, CheckedConstraints<object>.Empty, EnforcedConstraints<object>.Empty, false) },
                { "Measure", new PropertyMetadata<IIfcQuantity, MeasureBase>("Measure", (MeasureBase)null, CheckedConstraints<MeasureBase>.Empty, EnforcedConstraints<MeasureBase>.Empty, false) }
            };
        }
    }
}
