namespace Alrinor.Sprout.Data.ShapeFile
{
    using System.CodeDom.Compiler;
    
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Validation;
    using Alrinor.Sprout.Utility;
    
    
    /// <summary>
    ///     A simple dom object to represent a shape file option
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(ShapeFileOptionsMetadata))]
    [System.SerializableAttribute()]
    public sealed class ShapeFileOptions : SproutDomainObject, IShapeFileOptions, IMetadataProvider, System.IEquatable<IShapeFileOptions>, System.IEquatable<ShapeFileOptions>
    {
        private static readonly ToStringBuilder<ShapeFileOptions> toStringBuilder = new ToStringBuilder<ShapeFileOptions>().IncludeAllPublic().Compile();
        
        private static readonly EqualsBuilder<ShapeFileOptions> equalsBuilder = new EqualsBuilder<ShapeFileOptions>().Include(_ => _.LinearUnit).Include(_ => _.LineColor).Compile();
        
        private static readonly HashCodeBuilder<ShapeFileOptions> hashCodeBuilder = new HashCodeBuilder<ShapeFileOptions>().Include(_ => _.LinearUnit).Include(_ => _.LineColor).Compile();

        /// <summary>
        ///     Gets or sets LinearUnit.
        /// </summary>
        public Alrinor.Sprout.Math.Units.LinearUnit LinearUnit { get; set; }

        /// <summary>
        ///     Gets or sets LineColor.
        /// </summary>
        public Alrinor.Sprout.Media.Color LineColor { get; set; }

        /// <summary>
        ///     Gets a string representation of a ShapeFileOptions object.
        /// </summary>
        /// <returns>A string representation of the ShapeFileOptions object.</returns>
        public override string ToString()
        {
            return toStringBuilder.Build(this);
        }

        /// <summary>
        ///     Check if an object is equal to another.
        /// </summary>
        /// <param name="other">The object to compare against.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public bool Equals(ShapeFileOptions other)
        {
            return false == object.ReferenceEquals(null, other)
                   && equalsBuilder.Build(this, other);
        }

        /// <summary>
        ///     Check if an object is equal to another.
        /// </summary>
        /// <param name="obj">The object to compare against.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            return false == object.ReferenceEquals(null, obj)
                   && this.Equals(obj as ShapeFileOptions);
        }

        /// <summary>
        ///     Check if an object is equal to another.
        /// </summary>
        /// <param name="other">The object to compare against.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public bool Equals(IShapeFileOptions other)
        {
            return this.Equals(other as ShapeFileOptions);
        }

        /// <summary>
        ///     Gets the hashcode for the object.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return hashCodeBuilder.Build(this);
        }
    }
    
    /// <summary>
    ///     Shape File Options
    /// </summary>
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [System.SerializableAttribute()]
    public sealed class ShapeFileOptionsMetadata : SproutMetadataObject
    {
        private readonly static System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(() => new System.Collections.Generic.Dictionary<string, IPropertyMetadata>
            {
                {"LinearUnit",     new PropertyMetadata        <Alrinor.Sprout.Math.Units.LinearUnit>
                    {
                        DomType = typeof(ShapeFileOptions)
                        , MemberName = "LinearUnit"
                        , FullName = "ShapeFileOptions LinearUnit"
                        
                        , EmptyPredicate = Lambda.Predicate<ShapeFileOptions>(_ => _.LinearUnit.IsEmpty())
                        , XmlSerialization = new XmlSerializationSettingsMetadata
                        {
                        }
                    }}
                ,
                {"LineColor",     new PropertyMetadata        <Alrinor.Sprout.Media.Color>
                    {
                        DomType = typeof(ShapeFileOptions)
                        , MemberName = "LineColor"
                        , FullName = "ShapeFileOptions LineColor"
                        
                        , EmptyPredicate = Lambda.Predicate<ShapeFileOptions>(_ => _.LineColor.IsEmpty())
                        , XmlSerialization = new XmlSerializationSettingsMetadata
                        {
                        }
                    }}
                ,}
        );
        
        private static readonly EqualsBuilder<IShapeFileOptions> interfaceEqualsBuilder = new EqualsBuilder<IShapeFileOptions>().Include(_ => _.LinearUnit).Include(_ => _.LineColor).Compile();

        /// <summary>
        ///     Gets a collection of property metadata.
        /// </summary>
        /// <remarks>
        ///     This will never be null.
        /// </remarks>
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        ///     Gets the type of the dom that this metadata represents.
        /// </summary>
        public override System.Type DomType
        {
            get
            {
                return typeof(ShapeFileOptions);
            }
        }

        /// <summary>
        ///     Gets the type of the interface that this metadata can apply to.
        /// </summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IShapeFileOptions);
            }
        }

        /// <summary>
        ///     Check if an object is equal to another.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The object to compare against.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public static bool AreEqual(IShapeFileOptions a, IShapeFileOptions b)
        {
            return false == object.ReferenceEquals(null, a)
                   && false == object.ReferenceEquals(null, b)
                   && interfaceEqualsBuilder.Build(a, b);
        }

        /// <summary>
        ///     Check if an interface is equal to another. This will take into account whether either of the interfaces is actually a Dom.
        /// </summary>
        /// <param name="a">The first interface.</param>
        /// <param name="b">The second interface.</param>
        /// <returns>True if both interfaces are equal, false otherwise.</returns>
        public override bool AreInterfaceEqual
            (
                object a,
                object b
            )
        {
            return ShapeFileOptionsMetadata.AreEqual(a as IShapeFileOptions, b as IShapeFileOptions);
        }
    }
}
