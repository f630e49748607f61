#pragma warning disable // Disable all warnings

#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Dom.Coding
{
    #region IFreeCode
    
    /// <summary>
    /// The implementation of the IFreeCode interface.
    /// </summary>
    [System.Serializable()]
    [MetadataType(typeof(FreeCodeMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class FreeCode : Groupable, IFreeCode
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name="dt")]
        private System.DateTime dateTime;
        [System.Runtime.Serialization.DataMemberAttribute(Name="dto")]
        private System.TimeSpan timeOffset;
        [System.Runtime.Serialization.DataMemberAttribute(Name="CI")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance> codeInstances;

        /// <summary>
        /// Initializes a new instance of the <see cref="FreeCode" /> class.
        /// </summary>
        public FreeCode() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FreeCode" /> class.
        /// </summary>
        /// <param name="other">The object to copy.</param>
        public FreeCode(FreeCode other) : base()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the DateTime value.
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.dateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the TimeOffset value.
        /// </summary>
        public System.TimeSpan TimeOffset
        {
            get
            {
                return this.timeOffset;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.timeOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets a list containing the CodeInstances value.
        /// </summary>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance> CodeInstances
        {
            get
            {
                return this.codeInstances;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.codeInstances = value;
            }
        }
        private static readonly EqualsBuilder<FreeCode> EqualsBuilder =
            new EqualsBuilder<FreeCode>()
                .Include(_ => _.DateTime)
                .Include(_ => _.TimeOffset)
                .Compile();

        private static readonly HashCodeBuilder<FreeCode> HashCodeBuilder =
            new HashCodeBuilder<FreeCode>()
                .Include(_ => _.DateTime)
                .Include(_ => _.TimeOffset)
                .Compile();

        /// <summary>
        /// Determines whether the current object is equal to another object.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns>
        /// true if the objects are equal; false otherwise.
        /// </returns>
        public bool Equals(FreeCode other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the current object is equal to another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>
        /// true if the objects are equal; false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as FreeCode);
        }

        /// <summary>
        /// Determines whether the current object is equal to another object.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns>
        /// true if the objects are equal; false otherwise.
        /// </returns>
        public bool Equals(IFreeCode other)
        {
            return FreeCodeMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns an immutable (read-only) version of the instance.
        /// </summary>
        /// <returns>The instance that has become immutable.</returns>
        public FreeCode AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant (read-only) version of the instance. If the instance is part of an
        /// aggregate with containment relationship, the constant version can be obtained at the
        /// root level only.
        /// </summary>
        /// <returns>The instance that has become constant.</returns>
        public FreeCode AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of the instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public FreeCode CreateWritableClone()
        {
            return new FreeCode(this);
        }
    }
    #endregion
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class FreeCodeMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Creates the property metadata instances.
        /// </summary>
        /// <returns>The dictionary of property metadata.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "DateTime", new PropertyMetadata<IFreeCode, System.DateTime>("DateTime", new Model.Measures.DateTime(Model.Measures.DateTimeFormat.dateAndTime), Model.Constraints.CheckedConstraints<System.DateTime>.Empty, Model.Constraints.EnforcedConstraints<System.DateTime>.Empty, false) },
                { "TimeOffset", new PropertyMetadata<IFreeCode, System.TimeSpan>("TimeOffset", new Model.Measures.TimeSpan(Model.Measures.TimeSpanFormat.sec), Model.Constraints.CheckedConstraints<System.TimeSpan>.Empty, Model.Constraints.EnforcedConstraints<System.TimeSpan>.Empty, false) },
                { "CodeInstances", new PropertyMetadata<IFreeCode, List<ICodeInstance>>("CodeInstances", null, Model.Constraints.CheckedConstraints<List<ICodeInstance>>.Empty, Model.Constraints.EnforcedConstraints<List<ICodeInstance>>.Empty, false) },
            };
        }

        /// <summary>
        /// Gets a dictionary of all properties, where the key is the property name.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        private static readonly EqualsBuilder<IFreeCode> EqualsBuilder =
            new EqualsBuilder<IFreeCode>()
                .Include(_ => _.DateTime)
                .Include(_ => _.TimeOffset)
                .Compile();

        /// <summary>
        /// Gets the actual type of the domain object.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(FreeCode);
            }
        }

        /// <summary>
        /// Gets the interface type of the domain object.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IFreeCode);
            }
        }

        /// <summary>
        /// Determines if two object are of equal value.
        /// </summary>
        /// <param name="a">First object.</param>
        /// <param name="b">Second object.</param>
        /// <returns>True if the two objects are of equal value, false otherwise.</returns>
        public static bool AreEqual(IFreeCode a, IFreeCode b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines if two object are of equal value.
        /// </summary>
        /// <param name="a">First object.</param>
        /// <param name="b">Second object.</param>
        /// <returns>True if the two objects are of equal value, false otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IFreeCode, b as IFreeCode);
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="FreeCodeMetadata" /> class.
        /// </summary>
        public FreeCodeMetadata() : base()
        {
        }
    }
}
#pragma warning restore
