using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    ///    Meta data object for the PclImportOptions.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class PclImportOptionsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        
        private static Utility.EqualsBuilder<IPclImportOptions> EqualsBuilder = new Utility.EqualsBuilder<IPclImportOptions>().Compile();
        
        /// <summary>
        ///    The properties of the type.
        /// </summary>
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        
        /// <summary>
        ///    The type of the domain object.
        /// </summary>
        public override Type DomType => typeof(PclImportOptions);
        
        /// <summary>
        ///    The interface type of the domain object.
        /// </summary>
        public override Type InterfaceType => typeof(IPclImportOptions);
        
        /// <summary>
        ///    Compare two PclImportOptions objects for equality.
        /// </summary>
        public static Boolean AreEqual(IPclImportOptions a, IPclImportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && UnitOptionsMetadata.AreEqual(a, b);
        }

        /// <summary>
        ///    Compare two IPclImportOptions objects for equality.
        /// </summary>
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IPclImportOptions, b as IPclImportOptions);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IUnitOptions)));
        }
    }
    
    /// <summary>
    ///    A base options implementation.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(UnitOptionsMetadata))]
    public abstract class UnitOptions : DomainObject, IUnitOptions, IEquatable<IUnitOptions>, IEquatable<UnitOptions>
    {
        private static Utility.EqualsBuilder<UnitOptions> EqualsBuilder;
        private static Utility.HashCodeBuilder<UnitOptions> HashCodeBuilder;
        
        [DataMember(Name = "lu")]
        private Alrinor.Sprout.Math.Units.LinearUnit linearUnit = Alrinor.Sprout.Math.Units.LinearUnit.Meter;
        
        /// <summary>
        ///    Initializes a new instance of the <see cref="UnitOptions" /> class.
        /// </summary>
        protected UnitOptions()
        {
        }

        /// <summary>
        ///    Initializes a new instance of the <see cref="UnitOptions" /> class.
        /// </summary>
        /// <param name="other">
        ///    The other options to copy.
        /// </param>
        protected UnitOptions(UnitOptions other)
        {
            this.CloneFrom(other);
        }

        static UnitOptions()
        {
            HashCodeBuilder = new Utility.HashCodeBuilder<UnitOptions>()
                .Include(r => r.LinearUnit).Compile();

            EqualsBuilder = new Utility.EqualsBuilder<UnitOptions>()
                .Include(r => r.LinearUnit).Compile();
        }
        
        /// <summary>
        ///    The linear unit of the measurements, e.g. Meter.
        /// </summary>
        public Alrinor.Sprout.Math.Units.LinearUnit LinearUnit
        {
            get { return this.linearUnit; }
            set
            {
                this.ThrowIfReadOnly();
                this.linearUnit = value;
            }
        }
        
        /// <summary>
        ///    Implements IEquatable.Equals.
        /// </summary>
        public bool Equals(UnitOptions other)
        {
            if (other == null)
            {
                return false;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        ///    Overrides Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as UnitOptions);
        }
        
        /// <summary>
        ///    Implements IEquatable.Equals.
        /// </summary>
        public bool Equals(IUnitOptions other)
        {
            return UnitOptionsMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        ///    Overrides GetHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
    }
    
    /// <summary>
    ///    Meta data object for the UnitOptions.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class UnitOptionsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        
        private static Utility.EqualsBuilder<IUnitOptions> EqualsBuilder = new Utility.EqualsBuilder<IUnitOptions>()
                .Include(r => r.LinearUnit).Compile();
        
        /// <summary>
        ///    The properties of the type.
        /// </summary>
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        
        /// <summary>
        ///    The type of the domain object.
        /// </summary>
        public override Type DomType => typeof(UnitOptions);
        
        /// <summary>
        ///    The interface type of the domain object.
        /// </summary>
        public override Type InterfaceType => typeof(IUnitOptions);
        
        /// <summary>
        ///    Compare two UnitOptions objects for equality.
        /// </summary>
        public static Boolean AreEqual(IUnitOptions a, IUnitOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        ///    Compare two IUnitOptions objects for equality.
        /// </summary>
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IUnitOptions, b as IUnitOptions);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var temp = new Dictionary<String, IPropertyMetadata>();
            temp.Add("LinearUnit", new PropertyMetadata<IUnitOptions, Alrinor.Sprout.Math.Units.LinearUnit>("LinearUnit", null, Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Units.LinearUnit>.Empty, Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Units.LinearUnit>.Empty,false));
            return temp;
        }
    }
}
