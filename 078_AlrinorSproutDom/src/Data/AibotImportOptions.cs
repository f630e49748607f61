using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>Options for AIBOT imports.</summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(AibotImportOptionsMetadata))]
	[Serializable]
	public sealed class AibotImportOptions : DomainObject, IAibotImportOptions, IDataOptions, IMetadataProvider, IEquatable<IAibotImportOptions>, IEquatable<AibotImportOptions>
	{
		/// <summary>An equals builder for all properties of this DOM type.</summary>
		private static EqualsBuilder<AibotImportOptions> EqualsBuilder;
		
		/// <summary>An hash code builder for all properties of this DOM type.</summary>
		private static HashCodeBuilder<AibotImportOptions> HashCodeBuilder;
		
		/// <summary>The actual image data directory name.</summary>
		[DataMember(Name = "idn")]
		private string imageDataDirectoryName;
		
		/// <summary>Whether absolute or (file) relative paths should be stored for image data.</summary>
		[DataMember(Name = "sk")]
		private ImageDataStoreKind storeKind;
		
		/// <summary>Enables ignoring inconsistently sized images.</summary>
		[DataMember(Name = "iiid")]
		private bool ignoreInconsistentImageDimension;
		
		/// <summary>Initializes a new <see cref="AibotImportOptions"/> instance.</summary>
		public AibotImportOptions()
		{
			this.storeKind = ImageDataStoreKind.AbsolutePath;
		}
		
		/// <summary>Initializes a new <see cref="AibotImportOptions"/> instance as a copy of the specified instance.</summary>
		/// <param name="other">The <see cref="AibotImportOptions"/> to copy from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="other"/> is <see langword="null"/>.</exception>
		public AibotImportOptions(AibotImportOptions other)
		{
			this.storeKind = ImageDataStoreKind.AbsolutePath;
			this.CloneFrom(other);
		}
		
		/// <summary>Gets or sets the name of a user specified image data directory.</summary>
		public string ImageDataDirectoryName
		{
			get
			{
				return this.imageDataDirectoryName;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.imageDataDirectoryName = value;
			}
		}
		
		/// <summary>Gets or sets whether absolute or (file) relative paths should be stored for image data.</summary>
		public ImageDataStoreKind StoreKind
		{
			get
			{
				return this.storeKind;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.storeKind = value;
			}
		}
		
		/// <summary>Gets or sets a value indicating whether inconsistently sized images should be allowed.</summary>
		public bool IgnoreInconsistentImageDimension
		{
			get
			{
				return this.ignoreInconsistentImageDimension;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.ignoreInconsistentImageDimension = value;
			}
		}
		
		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		public bool Equals(AibotImportOptions other)
		{
			return other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
		}
		
		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as AibotImportOptions);
		}
		
		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		public bool Equals(IAibotImportOptions other)
		{
			return AibotImportOptionsMetadata.AreEqual(this, other);
		}
		
		/// <summary>Serves as a hash function for this type.</summary>
		/// <returns>A hash code of this instance.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		
		/// <summary>Makes this instance and, if this instance is an overloading instance, all overloaded instances read-only.</summary>
		/// <returns>This instance.</returns>
		public AibotImportOptions AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}
		
		/// <summary>Makes this instance and, if this instance is an overloading instance, all overloaded instances constant.</summary>
		/// <returns>This instance.</returns>
		public AibotImportOptions AsConstant()
		{
			this.MakeConstant();
			return this;
		}
		
		/// <summary>Creates a new writable instance containing a copy of this instance.</summary>
		/// <returns>The new writable instance.</returns>
		public AibotImportOptions CreateWritableClone()
		{
			return new AibotImportOptions(this);
		}
		
		static AibotImportOptions()
		{
			EqualsBuilder = new EqualsBuilder<AibotImportOptions>().Include(a => a.ImageDataDirectoryName).Include(a => a.StoreKind).Include(a => a.IgnoreInconsistentImageDimension).Compile();
			HashCodeBuilder = new HashCodeBuilder<AibotImportOptions>().Include(a => a.ImageDataDirectoryName).Include(a => a.StoreKind).Include(a => a.IgnoreInconsistentImageDimension).Compile();
		}
	}
}
