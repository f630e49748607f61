using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>Entity base class for all features.</summary>
    [ Serializable ]
    [ MetadataType (typeof (FeatureMetadata)) ]
    [ GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT") ]
    public abstract class FeatureEntity : Groupable, IContainsShape, IContainsLayer, IFeature, IEquatable<IFeature>, IEquatable<FeatureEntity>
    {
        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Features.FeatureEntity" /> class.</summary>
        /// <param name="feature">The feature.</param>
        /// <exception cref="T:System.ArgumentNullException">feature</exception>
        protected FeatureEntity (IFeature feature)
        {
            // The CRS setter rejects null, so every constructor gives the field a fresh non-null
            // default before anything else can run or throw.
            this.cRS = new CoordinateReferenceSystem ();
            if (feature == null)
            {
                throw new ArgumentNullException ("feature");
            }
            DateTime = feature.DateTime;
            FeatureId = feature.FeatureId;
            // The shape is copied only when it is non-null and passes the validity check for this
            // feature. Otherwise it stays null rather than failing construction.
            if (feature.Shape is {} && FeatureExtensions.IsValidShape (this, feature.Shape))
            {
                Shape = feature.Shape;
            }
            // This goes through the setter, so a source feature with a null CRS makes the
            // constructor throw.
            CRS = feature.CRS;
            StylePicker = feature.StylePicker;
            Style = feature.Style;
            // The list reference is assigned, not copied, so both features share and mutate the
            // same code list.
            CodeInstances = feature.CodeInstances;
            Layer = feature.Layer;
            LayerSource = feature.LayerSource;
            // The cast fails for an IFeature that does not implement IGroupable, so such sources
            // cannot be used with this constructor.
            DataSource = ((IGroupable) feature).DataSource;
        }
        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Features.FeatureEntity" /> class.</summary>
        protected FeatureEntity () => this.cRS = new CoordinateReferenceSystem ();

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Features.FeatureEntity" /> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected FeatureEntity (FeatureEntity other)
        {
            // The CRS default is set before cloning, so the field is non-null even if the clone
            // does not assign it.
            this.cRS = new CoordinateReferenceSystem ();
            CloneFrom (other);
        }

        /// <summary>Gets or sets the date time.</summary>
        /// <value>The date time.</value>
        public DateTime DateTime
        {
            get => this.dateTime;

            set
            {
                ThrowIfReadOnly ();
                this.dateTime = value;
            }
        }

        /// <summary>Gets or sets the feature identifier.</summary>
        /// <value>The feature identifier.</value>
        public string FeatureId
        {
            get => this.featureId;

            set
            {
                ThrowIfReadOnly ();
                this.featureId = value;
            }
        }
        /// <summary>Gets or sets the shape.</summary>
        /// <value>The shape.</value>
        public virtual IShape Shape
        {
            get => this.shape;

            set
            {
                ThrowIfReadOnly ();
                this.shape = value;
            }
        }
        /// <summary>Gets or sets the crs.</summary>
        /// <value>The crs.</value>
        public ICoordinateReferenceSystem CRS
        {
            get => this.cRS;

            set
            {
                ThrowIfReadOnly ();
                // A null CRS throws, which keeps the non-null invariant set up by the
                // constructors.
                NotNullConstraint.ThrowIfNotSatisfied(value);

                this.cRS = value;
            }
        }
        /// <summary>Gets or sets the style picker.</summary>
        /// <value>The style picker.</value>
        public IFeatureStylePicker StylePicker
        {
            get => this.stylePicker;

            set
            {
                ThrowIfReadOnly ();
                this.stylePicker = value;
            }
        }
        /// <summary>Gets or sets the style.</summary>
        /// <value>The style.</value>
        public IFeatureStyle Style
        {
            get => this.style;

            set
            {
                ThrowIfReadOnly ();
                this.style = value;
            }
        }
        /// <summary>Gets or sets the code instances.</summary>
        /// <value>The code instances.</value>
        public List<ICodeInstance> CodeInstances
        {
            get => this.codeInstances;
            set
            {
                ThrowIfReadOnly ();
                this.codeInstances = value;
            }
        }
        /// <summary>Gets or sets the layer.</summary>
        /// <value>The layer.</value>
        public ILayer Layer
        {
            get => this.layer;

            set
            {
                ThrowIfReadOnly();
                // The value is checked against the RootLayer type before storing. On failure the
                // current layer is left unchanged.
                IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(RootLayer));

                this.layer = value;
            }
        }
        /// <summary>Gets or sets the layer source.</summary>
        /// <value>The layer source.</value>
        public LayerSource LayerSource
        {
            get => this.layerSource;

            set
            {
                ThrowIfReadOnly ();
                this.layerSource = value;
            }
        }
        /// <summary>Determines whether the specified <see cref="FeatureEntity" /> is equal to this instance.</summary>
        /// <param name="other">The other.</param>
        /// <returns><c>True if the specified object is equal to this instance;otherwise, false.</c></returns>
        public bool Equals(FeatureEntity? other)
        {
            // Base equality is checked first. After that, only DateTime, FeatureId, CRS and
            // LayerSource are compared, so shape, styles, codes and layer do not affect equality.
            if (!base.Equals (other))
            {
                return false;
            }
            return EqualsBuilder.AreEqual (this, other);
        }
        /// <inheritdoc />
        public override bool Equals(object? obj) => Equals (obj as FeatureEntity);
        /// <inheritdoc />
        public bool Equals(IFeature? other) => FeatureMetadata.AreEqual (this, other);
        /// <inheritdoc />
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode (this, base.GetHashCode ());
        private static readonly EqualsBuilder<FeatureEntity> EqualsBuilder;
        private static readonly HashCodeBuilder<FeatureEntity> HashCodeBuilder;
        /// <summary>
        /// Both builders are compiled once per type and shared by all instances.
        /// </summary>
        static FeatureEntity()
        {
            // Adding or removing a member here also needs the same change in the hash builder
            // below.
            EqualsBuilder = new EqualsBuilder<FeatureEntity>().Include (static (x) => x.DateTime).
                Include (static (x) => x.FeatureId).Include (static (x) => x.CRS).
                Include (static (x) => x.LayerSource).Compile ();
            HashCodeBuilder = new HashCodeBuilder<FeatureEntity>().Include (static (x) => x.DateTime).
                Include (static (x) => x.FeatureId).Include (static (x) => x.CRS).Include (static (x) => x.LayerSource).Compile ();
        }
        /// <summary>
        /// The short DataMember names are the serialized keys. Renaming one breaks reading
        /// previously serialized features.
        /// </summary>
        [DataMember (Name = "dt")]
        private DateTime dateTime;
        [DataMember (Name = "fid")]
        private string? featureId;
        [DataMember (Name = "S")]
        private IShape? shape;
        [DataMember (Name = "c")]
        private ICoordinateReferenceSystem cRS;
        [DataMember (Name = "SP")]
        private IFeatureStylePicker? stylePicker;
        [DataMember (Name = "Y")]
        private IFeatureStyle? style;
        [DataMember (Name = "CI")]
        private List<ICodeInstance>? codeInstances;
        [DataMember (Name = "L")]
        private ILayer? layer;
        [DataMember (Name = "ls")]
        private LayerSource layerSource;
    }
}
