using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// The customized implementation.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(CustomizedMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Customized : ProjectionParam, ICustomized, IMetadataProvider, IEquatable<ICustomized>, IEquatable<Customized>
    {
        private static readonly EqualsBuilder<Customized> EqualsBuilder;
        private static readonly HashCodeBuilder<Customized> HashCodeBuilder;

        /// <summary>
        /// Represents the backing store for the <see cref="ProjectionKind"/> property.
        /// </summary>
        [DataMember(Name = "pk")]
        private CustomizedProjectionKind projectionKind;

        /// <summary>
        /// Initializes static members of the <see cref="Customized"/> class.
        /// </summary>
        static Customized()
        {
            EqualsBuilder<Customized> equalsBuilder = new EqualsBuilder<Customized>();
            var equalsParam = Expression.Parameter(typeof(Customized));
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<Customized, CustomizedProjectionKind>>(Expression.Property(equalsParam, typeof(Customized).GetMethod("get_ProjectionKind")), equalsParam)).Compile();

            HashCodeBuilder<Customized> hashCodeBuilder = new HashCodeBuilder<Customized>();
            var hashParam = Expression.Parameter(typeof(Customized));
            HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<Customized, CustomizedProjectionKind>>(Expression.Property(hashParam, typeof(Customized).GetMethod("get_ProjectionKind")), hashParam)).Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Customized"/> class.
        /// </summary>
        public Customized()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Customized"/> class, using another
        /// <see cref="Customized"/> as a template.
        /// </summary>
        /// <param name="other">A <see cref="Customized"/> to be used as a template.</param>
        public Customized(Customized other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the customized kind.
        /// </summary>
        public CustomizedProjectionKind ProjectionKind
        {
            get { return this.projectionKind; }

            set
            {
                this.ThrowIfReadOnly();
                this.projectionKind = value;
            }
        }

        /// <summary>
        /// Determines if this instance is equal to another <see cref="Customized"/>.
        /// </summary>
        /// <param name="other">An <see cref="Customized"/>.</param>
        /// <returns>Whether this instance is equal to the other instance.</returns>
        public bool Equals(Customized other)
        {
            return base.Equals(other) && Customized.EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines if this instance is equal to another object.
        /// </summary>
        /// <param name="obj">An <see cref="object"/>.</param>
        /// <returns>Whether this instance is equal to the other instance.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Customized);
        }

        /// <summary>
        /// Determines if this instance is equal to another <see cref="ICustomized"/>.
        /// </summary>
        /// <param name="other">An <see cref="ICustomized"/>.</param>
        /// <returns>Whether this instance is equal to the other instance.</returns>
        public bool Equals(ICustomized other)
        {
            return CustomizedMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            return Customized.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns a read-only version of this <see cref="Customized" />.
        /// </summary>
        /// <returns>Returns a read-only <see cref="Customized" />.</returns>
        public Customized AsReadOnly()
        {
            base.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant (read-only and fixed-size) version of this <see cref="Customized" />.
        /// </summary>
        /// <returns>Returns a constant <see cref="Customized" />.</returns>
        public Customized AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Returns a writable clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public Customized CreateWritableClone()
        {
            return new Customized(this);
        }
    }

    /// <summary>
    /// The class that contains the metadata associated with an <see cref="Customized" />.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CustomizedMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static readonly EqualsBuilder<ICustomized> EqualsBuilder;

        /// <summary>
        /// Initializes static members of the <see cref="CustomizedMetadata"/> class.
        /// </summary>
        static CustomizedMetadata()
        {
            EqualsBuilder<ICustomized> builder = new EqualsBuilder<ICustomized>();
            var param = Expression.Parameter(typeof(ICustomized));
            EqualsBuilder = builder.Include(Expression.Lambda<Func<ICustomized, CustomizedProjectionKind>>(Expression.Property(param, typeof(ICustomized).GetMethod("get_ProjectionKind")), param)).Compile();
        }

        /// <summary>
        /// Gets the metadata for properties of <see cref="Customized" />.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return CustomizedMetadata.properties.Value; }
        }

        /// <summary>
        /// Gets the concrete <see cref="Type" /> of this <see cref="Customized" /> metadata.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(Customized); }
        }

        /// <summary>
        /// Gets the <see cref="Type" /> of the interface all applicable instances of
        /// <see cref="Customized" /> must implement.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(ICustomized); }
        }

        /// <summary>
        /// Determines if two <see cref="ICustomized" /> instances are equal.
        /// </summary>
        /// <param name="a">An <see cref="ICustomized" />.</param>
        /// <param name="b">An <see cref="ICustomized" />.</param>
        /// <returns>Whether the two <see cref="ICustomized" /> instances are equal.</returns>
        public static bool AreEqual(ICustomized a, ICustomized b)
        {
            return CustomizedMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines if two instances are equal.
        /// </summary>
        /// <param name="a">An <see cref="object" />.</param>
        /// <param name="b">An <see cref="object" />.</param>
        /// <returns>Whether the two instances are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return CustomizedMetadata.AreEqual(a as ICustomized, b as ICustomized);
        }

        /// <summary>
        /// Creates the property <see cref="IDictionary" /> for <see cref="Customized" />.
        /// </summary>
        /// <returns>The property <see cref="IDictionary" />.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "ProjectionKind",
                    new PropertyMetadata<ICustomized, CustomizedProjectionKind>(
                        "ProjectionKind",
                        (MeasureBase)null,
                        CheckedConstraints<CustomizedProjectionKind>.Empty,
                        EnforcedConstraints<CustomizedProjectionKind>.Empty
                        )
                },
            };
        }
    }
}
