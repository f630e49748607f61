#pragma warning disable 1591

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Constraints = Alrinor.Sprout.Model.Constraints;


namespace Alrinor.Sprout.Dom.Data
{
	#region ImageExportOptions

    /// <summary>
    /// A property bag with some common properties for exporting images.
    /// 
    /// Can be made ReadOnly or Constant with respective methods.
    /// </summary>
    [Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		[MetadataType(typeof(ImageExportOptionsMetadata))]
	public class ImageExportOptions 
	    : GeneralExportOptions
	    , IImageExportOptions
	{
	    static readonly ImageExportOptions defaultOptions;
	    static readonly EqualsBuilder<ImageExportOptions> EqualsBuilder;
	    static readonly HashCodeBuilder<ImageExportOptions> HashCodeBuilder;

        /// <summary>
        /// A shared default read-only ImageExportOptions value.
        /// </summary>
        public static ImageExportOptions Default
        {
            get { return defaultOptions; }
        }

        static ImageExportOptions()
        {
            defaultOptions = new ImageExportOptions().AsReadOnly();

            EqualsBuilder = new EqualsBuilder<ImageExportOptions>()
                .Include(x => x.Format)
                .Include(x => x.HeightKind)
                .Include(x => x.StitchPanorama)
                .Compile();
            
            HashCodeBuilder = new HashCodeBuilder<ImageExportOptions>()
                .Include(x => x.Format)
                .Include(x => x.HeightKind)
                .Include(x => x.StitchPanorama)
                .Compile();
        }

	    
		#pragma warning restore 219

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageExportOptions"/> class.
        /// </summary>
	    public ImageExportOptions()
	    {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageExportOptions"/> class, which copies the values from another ImageExportOptions instance.
        /// </summary>
	    public ImageExportOptions(ImageExportOptions other) : this()
	    {
	        CloneFrom(other);
	    }

        /// <summary>
        /// Defines the possible ImageFormats.
        /// </summary>
        public enum ImageFormat
        {
            /// <summary>
            /// Export as JPEG image format.
            /// </summary>
            JPEG,
            /// <summary>
            /// Export as PNG image format.
            /// </summary>
            PNG,
            /// <summary>
            /// Export as TIFF image format.
            /// </summary>
            TIFF,
            /// <summary>
            /// Export as GeoTIFF image format.
            /// </summary>
            GeoTIFF,
            // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
            Raw,
            Custom,
            SurferGrid
        }

	    [DataMember(Name="f")]
	    private ImageFormat format;
        /// <summary>
        /// Gets or sets the format to use.
        /// </summary>
	    public ImageFormat Format
	    {
	        get
	        {
	            return format;
	        }
	        set
	        {
	            ThrowIfReadOnly();
	            if (value != format)
	            {
	                format = value;
	            }
	        }
	    }

	    [DataMember(Name="hk")]
	    private HeightKind heightKind = HeightKind.Ellipsoidal;
        /// <summary>
        /// Gets or sets the HeightKind to be used when interpreting a 3D-Coordinate.
        /// </summary>
	    public HeightKind HeightKind
	    {
	        get
	        {
	            return heightKind;
	        }
	        set
	        {
	            ThrowIfReadOnly();
	            if (value != heightKind)
	            {
	                heightKind = value;
	            }
	        }
	    }

	    [DataMember(Name="sp")]
	    private bool stitchPanorama;

        /// <summary>
        /// If active individual data sets are combined into one panorama data set.
        /// </summary>
	    public bool StitchPanorama
	    {
	        get
	        {
	            return stitchPanorama;
	        }
	        set
	        {
	            ThrowIfReadOnly();
	            if (value != stitchPanorama)
	            {
	                stitchPanorama = value;
	            }
	        }
	    }





        public bool Equals(ImageExportOptions other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as ImageExportOptions);
        }
        
        public bool Equals(IImageExportOptions other)
        {
            return ImageExportOptionsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Makes the instance read-only and returns it.
        /// </summary>
        public ImageExportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Makes the instance constant and returns it.
        /// </summary>
        public ImageExportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }

	}

	#endregion


}


namespace Alrinor.Sprout.Dom.Data
{
	#region ImageExportOptionsMetadata

	/// <summary>
	/// Metadata class for type <see cref="ImageExportOptions"/>.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ImageExportOptionsMetadata : MetadataObject
	{
		static Lazy<IDictionary<string, IPropertyMetadata>> properties;
	    
		static readonly EqualsBuilder<IImageExportOptions> EqualsBuilder;

        static ImageExportOptionsMetadata()
        {
			properties = new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);
            
            
            EqualsBuilder = new EqualsBuilder<IImageExportOptions>()
                .Include(x => x.Format)
                .Include(x => x.HeightKind)
                .Include(x => x.StitchPanorama)
                .Compile();
		}

        /// <summary>
        /// Gets the property metadata values for this type.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the Dom type this Metadata object is referring to.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(ImageExportOptions); }
        }

        /// <summary>
        /// Gets the interface type this Metadata object is referring to.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IImageExportOptions); }
        }

	    /// <summary>
	    /// Compares two instances of type <see cref="IImageExportOptions"/> for equality.
	    /// </summary>
	    public static bool AreEqual(IImageExportOptions a, IImageExportOptions b)
	    {
			return EqualsBuilder.AreInterfaceEqual(a, b) && GeneralExportOptionsMetadata.AreEqual(a, b);
	    }

	    public override bool AreInterfaceEqual(object a, object b)
	    {
	        return AreEqual(a as IImageExportOptions, b as IImageExportOptions);
	    }

		static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGeneralExportOptions))) {
				{ "Format", new PropertyMetadata<IImageExportOptions, ImageExportOptions.ImageFormat>("Format", null, Model.Constraints.CheckedConstraints<ImageExportOptions.ImageFormat>.Empty, Model.Constraints.EnforcedConstraints<ImageExportOptions.ImageFormat>.Empty, false) },
				{ "HeightKind", new PropertyMetadata<IImageExportOptions, HeightKind>("HeightKind", null, Model.Constraints.CheckedConstraints<HeightKind>.Empty, Model.Constraints.EnforcedConstraints<HeightKind>.Empty, false) },
				{ "StitchPanorama", new PropertyMetadata<IImageExportOptions, Boolean>("StitchPanorama", null, Model.Constraints.CheckedConstraints<Boolean>.Empty, Model.Constraints.EnforcedConstraints<Boolean>.Empty, false) },
			};
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageExportOptionsMetadata"/> class.
		/// </summary>
		public ImageExportOptionsMetadata()
		{
		}

	}

	#endregion


}
