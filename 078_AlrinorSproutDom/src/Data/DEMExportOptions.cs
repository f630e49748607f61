using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>
	/// Dem export options.
	/// </summary>
	/// <seealso cref="Alrinor.Sprout.Dom.Data.IDataOptions" />
	/// <seealso cref="Alrinor.Sprout.Dom.Data.IDEMExportOptions" />
	/// <seealso cref="System.IEquatable&lt;Alrinor.Sprout.Dom.Data.IDEMExportOptions&gt;" />
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(DEMExportOptionsMetadata))]
	public sealed class DEMExportOptions : DomainObject, IDEMExportOptions, IDataOptions, IMetadataProvider, IEquatable<IDEMExportOptions>, IEquatable<DEMExportOptions>
	{
		/// <summary>
		/// The name for DEM detail.
		/// </summary>
		public const string DetailNameForDEM = "$DEM";

		private static readonly DEMExportOptions defaultInstance;

		private static EqualsBuilder<DEMExportOptions> EqualsBuilder;

		private static HashCodeBuilder<DEMExportOptions> HashCodeBuilder;

		[DataMember(Name = "lu")]
		private LinearUnit linearUnit;

		[DataMember(Name = "C")]
		private ICoordinateReferenceSystem cRS;

		[DataMember(Name = "f")]
		private ImageExportOptions.ImageFormat format;

		[DataMember(Name = "ds")]
		private double dEMSampling;

		[DataMember(Name = "cs")]
		private bool createSubdirectory;

		static DEMExportOptions()
		{
			defaultInstance = new DEMExportOptions().AsReadOnly();
			EqualsBuilder = new EqualsBuilder<DEMExportOptions>()
				.Include(o => o.LinearUnit)
				.Include(o => o.CRS)
				.Include(o => o.Format)
				.Include(o => o.DEMSampling)
				.Include(o => o.CreateSubdirectory)
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<DEMExportOptions>()
				.Include(o => o.LinearUnit)
				.Include(o => o.CRS)
				.Include(o => o.Format)
				.Include(o => o.DEMSampling)
				.Include(o => o.CreateSubdirectory)
				.Compile();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DEMExportOptions"/> class.
		/// </summary>
		public DEMExportOptions()
		{
			format = ImageExportOptions.ImageFormat.TIFF;
			dEMSampling = 0.25;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DEMExportOptions"/> class.
		/// </summary>
		public DEMExportOptions(DEMExportOptions other)
		{
			format = ImageExportOptions.ImageFormat.TIFF;
			dEMSampling = 0.25;
			CloneFrom((DomainObject)other);
		}

		/// <summary>
		/// Gets the read-only default instance.
		/// </summary>
		public static DEMExportOptions Default
		{
			get
			{
				return defaultInstance;
			}
		}

		/// <summary>
		/// Gets or sets the linear unit.
		/// </summary>
		/// <value>The linear unit.</value>
		public LinearUnit LinearUnit
		{
			get
			{
				return linearUnit;
			}
			set
			{
				ThrowIfReadOnly();
				linearUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the coordinate reference system to be used for image geo-referencing. By default, image is geo-referenced in the data world CRS.
		/// </summary>
		/// <value>The data world CRS.</value>
		public ICoordinateReferenceSystem CRS
		{
			get
			{
				return cRS;
			}
			set
			{
				ThrowIfReadOnly();
				cRS = value;
			}
		}

		/// <summary>
		/// Gets or sets the format.
		/// </summary>
		/// <value>The format.</value>
		public ImageExportOptions.ImageFormat Format
		{
			get
			{
				return format;
			}
			set
			{
				ThrowIfReadOnly();
				format = value;
			}
		}

		/// <summary>
		/// Gets or sets the sampling of export dem.
		/// </summary>
		/// <value>The sampling of export dem.</value>
		public double DEMSampling
		{
			get
			{
				return dEMSampling;
			}
			set
			{
				ThrowIfReadOnly();
				dEMSampling = value;
			}
		}

		/// <summary>
		/// Gets or sets whether separate subdirectory should be created or not. If some files are present in the target directory, file write operation will only fail if 'OverwriteTargetIfNeeded' is false.
		/// </summary>
		/// <value><c>true</c> if the separate subdirectory should be created; otherwise, <c>false</c>.</value>
		public bool CreateSubdirectory
		{
			get
			{
				return createSubdirectory;
			}
			set
			{
				ThrowIfReadOnly();
				createSubdirectory = value;
			}
		}

		/// <summary>
		/// Equalses the specified other.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public bool Equals(DEMExportOptions other)
		{
			if ((object)other != null && other.GetType() == GetType())
			{
				return EqualsBuilder.AreEqual(this, other);
			}
			return false;
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object" /> is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as DEMExportOptions);
		}

		/// <summary>
		/// Equalses the specified any.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public bool Equals(IDEMExportOptions other)
		{
			return DEMExportOptionsMetadata.AreEqual(this, other);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		/// <summary>
		/// Makes the instance as read only.
		/// </summary>
		/// <returns></returns>
		public DEMExportOptions AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Design.")]
		public DEMExportOptions AsConstant()
		{
			MakeConstant();
			return this;
		}

		public DEMExportOptions CreateWritableClone()
		{
			return new DEMExportOptions(this);
		}
	}
}
