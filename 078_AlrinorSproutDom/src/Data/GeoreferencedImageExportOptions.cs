using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;


using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Data
{ 
	/// <summary>
	/// Contains options for export of data stored in images and files.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataTypeAttribute(typeof(GeoreferencedImageExportOptionsMetadata))]
	public sealed partial class GeoreferencedImageExportOptions
		: ImageExportOptions, IGeoreferencedImageExportOptions
	{
		public const string DetailNameForGeoreferenced = "$Georefrenced";

	    /// <summary>
        /// Gets or sets linear unit of target format and scale of output image for vector data.
        /// </summary>
        public LinearUnit LinearUnit
		{
			get { return this.linearUnit; }
			set {
				ThrowIfReadOnly ();
				this.linearUnit = value; }
		}

	    /// <summary>
        /// Gets or sets coordinate reference system for target format and scale of output image for vector data.
        /// </summary>
        public ICoordinateReferenceSystem CRS
		{
			get { return this.cRS; }
			set {
				ThrowIfReadOnly ();
				this.cRS = value; }
		}

	    /// <summary>
        /// Gets or sets whether the output should be compressed. LZW compression is only applicable to 8-BPP images.
        /// </summary>
        public TiffCompressionKind TiffCompressionKind
		{
			get { return this.tiffCompressionKind; }
			set {
				ThrowIfReadOnly ();
				this.tiffCompressionKind = value; }
		}

	    /// <summary>
        /// Gets or sets value for controlling the size of the output image.
        /// </summary>
        public Resolution TiffResolution
		{
			get { return this.tiffResolution; }
			set {
				ThrowIfReadOnly ();
				this.tiffResolution = value; }
		}

	    /// <summary>
        /// Gets or sets value for controlling the size of the output image in dots-per-inch.
        /// <para />
        /// If TiffResolution is Resolution.UserDefined and TiffResolutionUserDefined is NaN, dimensions will be used to compute the output image size
        /// </summary>
        public Double TiffResolutionUserDefined
		{
			get { return this.tiffResolutionUserDefined; }
			set {
				ThrowIfReadOnly ();
				this.tiffResolutionUserDefined = value; }
		}

	    /// <summary>
        /// Gets or sets whether the outside areas are transparent.
        /// </summary>
        public Boolean TiffCreateTransparentBackground
		{
			get { return this.tiffCreateTransparentBackground; }
			set {
				ThrowIfReadOnly ();
				this.tiffCreateTransparentBackground = value; }
		}

	    /// <summary>
        /// Gets or sets whether to split the resulting image into multiple tiles.
        /// </summary>
        public Boolean TiffCreateFileTiles
		{
			get { return this.tiffCreateFileTiles; }
			set {
				ThrowIfReadOnly ();
				this.tiffCreateFileTiles = value; }
		}

	    /// <summary>
        /// Gets or sets width of each file tile.
        /// </summary>
        public Int32 TiffFileTileWidth
		{
			get { return this.tiffFileTileWidth; }
			set {
				ThrowIfReadOnly ();
				this.tiffFileTileWidth = value; }
		}

	    /// <summary>
        /// Gets or sets height of each file tile.
        /// </summary>
        public Int32 TiffFileTileHeight
		{
			get { return this.tiffFileTileHeight; }
			set {
				ThrowIfReadOnly ();
				this.tiffFileTileHeight = value; }
		}

	    /// <summary>
        /// Gets georeferenced default options.
        /// </summary>
        public static GeoreferencedImageExportOptions GeoreferencedDefault
        {
            get { return defaultInstance; }
        }

	    #region Constructor & Fields

	    private static readonly GeoreferencedImageExportOptions defaultInstance = new GeoreferencedImageExportOptions ().AsReadOnly ();

		public GeoreferencedImageExportOptions ()
		{
			this.tiffCompressionKind = TiffCompressionKind.JPG;
			this.tiffResolution = Resolution.Full;
			this.tiffResolutionUserDefined = Double.NaN;
			this.tiffCreateTransparentBackground = true;
			this.tiffFileTileWidth = 1000;
			this.tiffFileTileHeight = 1000;
		}

	    [DataMember(Name = "lu")] private LinearUnit linearUnit;
		[DataMember(Name = "C")] private ICoordinateReferenceSystem cRS;
		[DataMember(Name = "tck")] private TiffCompressionKind tiffCompressionKind;
		[DataMember(Name = "tr")] private Resolution tiffResolution;
		[DataMember(Name = "trud")] private Double tiffResolutionUserDefined;
		[DataMember(Name = "tctb")] private Boolean tiffCreateTransparentBackground;
		[DataMember(Name = "tcft")] private Boolean tiffCreateFileTiles;
		[DataMember(Name = "tftw")] private Int32 tiffFileTileWidth;
		[DataMember(Name = "tfth")] private Int32 tiffFileTileHeight;
		
		#endregion
	    
	    #region Equality members

	    public bool Equals(GeoreferencedImageExportOptions other)
        {
            if ((!base.Equals (other)))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) { return Equals(obj as GeoreferencedImageExportOptions); }

        public bool Equals(IGeoreferencedImageExportOptions other)
        {
            return GeoreferencedImageExportOptionsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }

        private static readonly EqualsBuilder<GeoreferencedImageExportOptions> EqualsBuilder =
            new EqualsBuilder<GeoreferencedImageExportOptions> ()
            .Include (obj => obj.LinearUnit)
            .Include (obj => obj.CRS)
            .Include (obj => obj.TiffCompressionKind)
            .Include (obj => obj.TiffResolution)
            .Include (obj => obj.TiffResolutionUserDefined)
            .Include (obj => obj.TiffCreateTransparentBackground)
            .Include (obj => obj.TiffCreateFileTiles)
            .Include (obj => obj.TiffFileTileWidth)
            .Include (obj => obj.TiffFileTileHeight)
            .Compile ();

        private static readonly HashCodeBuilder<GeoreferencedImageExportOptions> HashCodeBuilder
            = new HashCodeBuilder<GeoreferencedImageExportOptions> ()
            .Include (obj => obj.LinearUnit)
            .Include (obj => obj.CRS)
            .Include (obj => obj.TiffCompressionKind)
            .Include (obj => obj.TiffResolution)
            .Include (obj => obj.TiffResolutionUserDefined)
            .Include (obj => obj.TiffCreateTransparentBackground)
            .Include (obj => obj.TiffCreateFileTiles)
            .Include (obj => obj.TiffFileTileWidth)
            .Include (obj => obj.TiffFileTileHeight)
            .Compile ();
		#endregion

		#region DomainObject Implementations

		public GeoreferencedImageExportOptions AsReadOnly()
		{
			MakeReadOnly ();
			return this;
		}

		public GeoreferencedImageExportOptions AsConstant()
		{
			MakeConstant ();
			return this;
		}

		public GeoreferencedImageExportOptions(GeoreferencedImageExportOptions other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		public GeoreferencedImageExportOptions CreateWritableClone()
		{
			return new GeoreferencedImageExportOptions (this);
		}

		#endregion
	}
}
