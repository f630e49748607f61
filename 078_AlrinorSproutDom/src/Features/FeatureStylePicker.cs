namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Math = System.Math;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable()]
    [MetadataTypeAttribute(typeof(FeatureStylePickerMetadata))]
    public sealed class FeatureStylePicker : DomainObject, global::Alrinor.Sprout.Dom.Features.IFeatureStylePicker, IMetadataProvider, System.IEquatable<IFeatureStylePicker>, System.IEquatable<FeatureStylePicker>
    {
        private static readonly FeatureStylePicker ByCodeInstance = new FeatureStylePicker(FeatureStyleSource.Code);
        
        private static readonly FeatureStylePicker ByCodeGroupInstance = new FeatureStylePicker(FeatureStyleSource.CodeGroup);
        
        private static readonly FeatureStylePicker ByDefaultInstance = new FeatureStylePicker(FeatureStyleSource.Default);
        
        private static readonly FeatureStylePicker ByLayerInstance = new FeatureStylePicker(FeatureStyleSource.Layer);
        
        private static readonly FeatureStylePicker ByStyleInstance = new FeatureStylePicker(FeatureStyleSource.Style);
        
        private static EqualsBuilder<FeatureStylePicker> EqualsBuilder = new EqualsBuilder<FeatureStylePicker>()
                    .Include(a => a.StrokeColorSource)
                    .Include(a => a.StrokeThicknessSource)
                    .Include(a => a.StrokePatternSource)
                    .Include(a => a.ShadingColorSource)
                    .Include(a => a.ShadingPatternSource)
                    .Compile();
        
        private static HashCodeBuilder<FeatureStylePicker> HashCodeBuilder = new HashCodeBuilder<FeatureStylePicker>()
                    .Include(a => a.StrokeColorSource)
                    .Include(a => a.StrokeThicknessSource)
                    .Include(a => a.StrokePatternSource)
                    .Include(a => a.ShadingColorSource)
                    .Include(a => a.ShadingPatternSource)
                    .Compile();
        
        [DataMember(Name="cs")]
        private FeatureStyleSource strokeColorSource;
        
        [DataMember(Name="ts")]
        private FeatureStyleSource strokeThicknessSource;
        
        [DataMember(Name="ps")]
        private FeatureStyleSource strokePatternSource;
        
        [DataMember(Name="scs")]
        private FeatureStyleSource shadingColorSource;
        
        [DataMember(Name="sps")]
        private FeatureStyleSource shadingPatternSource;
        
        public FeatureStylePicker(FeatureStyleSource featureStyleSource)
        {
            this.StrokeColorSource = featureStyleSource;
            this.StrokeThicknessSource = featureStyleSource;
            this.StrokePatternSource = featureStyleSource;
            this.ShadingColorSource = featureStyleSource;
            this.ShadingPatternSource = featureStyleSource;
        }
        
        public static FeatureStylePicker ByCode
        {
            get
            {
                return FeatureStylePicker.ByCodeInstance;
            }
        }
        
        public static FeatureStylePicker ByCodeGroup
        {
            get
            {
                return FeatureStylePicker.ByCodeGroupInstance;
            }
        }
        
        public static FeatureStylePicker ByDefault
        {
            get
            {
                return FeatureStylePicker.ByDefaultInstance;
            }
        }
        
        public static FeatureStylePicker ByLayer
        {
            get
            {
                return FeatureStylePicker.ByLayerInstance;
            }
        }
        
        public static FeatureStylePicker ByStyle
        {
            get
            {
                return FeatureStylePicker.ByStyleInstance;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the FeatureStylePicker class.
        /// </summary>
        public FeatureStylePicker()
        {
        }
        
        /// <summary>
        /// Initializes a copy of the FeatureStylePicker class.
        /// </summary>
        /// <param name="other">An existing instance of the FeatureStylePicker class to copy.</param>
        public FeatureStylePicker(FeatureStylePicker other) : 
                base()
        {
            this.CloneFrom(other);
        }
        
        /// <summary>
        /// Gets and sets the property value
        /// </summary>
        public FeatureStyleSource StrokeColorSource
        {
            get
            {
                return strokeColorSource;
            }
            set
            {
                ThrowIfReadOnly();
                this.strokeColorSource = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the property value
        /// </summary>
        public FeatureStyleSource StrokeThicknessSource
        {
            get
            {
                return strokeThicknessSource;
            }
            set
            {
                ThrowIfReadOnly();
                this.strokeThicknessSource = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the property value
        /// </summary>
        public FeatureStyleSource StrokePatternSource
        {
            get
            {
                return strokePatternSource;
            }
            set
            {
                ThrowIfReadOnly();
                this.strokePatternSource = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the property value
        /// </summary>
        public FeatureStyleSource ShadingColorSource
        {
            get
            {
                return shadingColorSource;
            }
            set
            {
                ThrowIfReadOnly();
                this.shadingColorSource = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the property value
        /// </summary>
        public FeatureStyleSource ShadingPatternSource
        {
            get
            {
                return shadingPatternSource;
            }
            set
            {
                ThrowIfReadOnly();
                this.shadingPatternSource = value;
            }
        }
        
        /// <see cref="Alrinor.Sprout.Dom.Features.IFeatureStylePicker" />
        public bool Equals(IFeatureStylePicker other)
        {
            return FeatureStylePickerMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Indicates if the specified object equals the this instance.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the specified object are equal; false otherwise.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods")]
        public override bool Equals(object obj)
        {
            return this.Equals(obj as FeatureStylePicker);
        }
        
        public bool Equals(FeatureStylePicker other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            
            if (other.GetType() != this.GetType())
            {
                return false;
            }
            
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        /// <summary>
        /// Returns an immutable version of this instance of FeatureStylePicker.
        /// </summary>
        /// <returns>An immutable version of this instance.</returns>
        public FeatureStylePicker AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Returns a constant version of this instance of FeatureStylePicker.
        /// </summary>
        /// <returns>A constant version of this instance.</returns>
        public FeatureStylePicker AsConstant()
        {
            MakeConstant();
            return this;
        }
        
        /// <summary>
        /// Returns a mutable clone of this instance of FeatureStylePicker.
        /// </summary>
        /// <returns>A mutable clone of this instance.</returns>
        public FeatureStylePicker CreateWritableClone()
        {
            return new FeatureStylePicker(this);
        }
    }
}
