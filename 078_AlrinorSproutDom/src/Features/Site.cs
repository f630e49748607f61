namespace Alrinor.Sprout.Dom.Features
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry.Contracts;

    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// A site is a sub-part of the design that can be organized
    /// independently from other parts of the design.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(SiteMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Site : FeatureEntity, ISite, IEquatable<Site>
    {
        #region Auto-Generated Code

        private static readonly EqualsBuilder<Site> EqualsBuilder;
        private static readonly HashCodeBuilder<Site> HashCodeBuilder;

        static Site()
        {
            // create an equals builder instance for this type
            EqualsBuilder = new EqualsBuilder<Site>()
            
                .Include(s => s.Purpose)
                .Include(s => s.Obstructions)
                .Compile();   // generate the executable code

            // create a hash code builder instance for this type
            HashCodeBuilder = new HashCodeBuilder<Site>()
            
                .Include(s => s.Purpose)
                .Include(s => s.Obstructions)
                .Compile();   // generate the executable code
        }

        [DataMember(Name = "p")]
        private string purpose;
        [DataMember(Name = "O")]
        private List<IGNSSObstruction> obstructions;
        #endregion
        
        /// <inheritdoc/>
        public override IShape Shape
        {
            get { return base.Shape; }
            set
            {
                if (!IsValidShape(value))
                {
                    throw new ArgumentException(SR.IllegalShapeArgument);
                }
                base.Shape = value;
            }
        }

        public static bool IsValidShape(IShape shape)
        {
            return (shape is IPoint2 || shape is ICurve);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Site"/> class.
        /// </summary>
        public Site()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Site"/> class.
        /// </summary>
        /// <param name="other">
        /// The other instance to use as template.
        /// </param>
        public Site(Site other)
        {
            this.CloneFrom(other);
        }

        public string Purpose
        {
            get
            {
                return this.purpose;
            }
            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.purpose = value;
            }
        }

        public List<IGNSSObstruction> Obstructions
        {
            get
            {
                return this.obstructions;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.obstructions = value;
            }
        }

        /// <inheritdoc/>
        public bool Equals(Site other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as Site);
        }
        
        /// <inheritdoc/> 
        public bool Equals(ISite other)
        {
            return SiteMetadata.AreEqual(this, other);
        }
        
        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <inheritdoc/>
        public Site AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <inheritdoc/>
        public Site AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        /// <inheritdoc/>
        public Site CreateWritableClone()
        {
            return new Site(this);
        }
    }

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SiteMetadata : MetadataObject
    {
        #region Auto-Generated Code

        private static readonly EqualsBuilder<ISite> EqualsBuilder;

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static SiteMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ISite>()
            
                .Include(s => s.Purpose)
                .Include(s => s.Obstructions)
                .Compile();   // generate the executable code

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
        }

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        /// <inheritdoc/>
        public override Type DomType
        {
            get
            {
                return typeof(Site);
            }
        }
        /// <inheritdoc/>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ISite);
            }
        }

        /// <inheritdoc/>
        public static bool AreEqual(ISite a, ISite b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && FeatureMetadata.AreEqual(a, b);
        }

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ISite, b as ISite);
        }

        /// <inheritdoc/>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IFeature)));

            properties.Add("Purpose", new PropertyMetadata<ISite, String>(
                "Purpose",
                /*    unit */ null,
                /* default */ new CheckedConstraints<String>(new NotNullConstraint()),
                /*   basic */ EnforcedConstraints<String>.Empty,
                /* isIgnored */ false
            ));
            properties.Add("Obstructions", new PropertyMetadata<ISite, List<IGNSSObstruction>>(
                "Obstructions",
                /*    unit */ null,
                /* default */ CheckedConstraints<List<IGNSSObstruction>>.Empty,
                /*   basic */ EnforcedConstraints<List<IGNSSObstruction>>.Empty,
                /* isIgnored */ false
            ));

            return properties;
        }

        #endregion

        #region Static Type With Constants: Purpose
    
        /// <inheritdoc/>
        public static class Purpose
        {
            /// <inheritdoc/>
            public const string GNSSPlanning = "GNSSPlanning";
            /// <inheritdoc/>
            public const string Unknown = "";
        }

        #endregion
    }
}
