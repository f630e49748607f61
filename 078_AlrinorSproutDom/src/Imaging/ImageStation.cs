#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Imaging
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using System.Security.Cryptography;
	using System.Xml.Schema;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;
	
	/// <summary>The model that describes a <see cref="ImageStation"/>.</summary>
	[MetadataTypeAttribute(typeof(ImageStationMetadata))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[System.Serializable]
	public sealed class ImageStation : DomainObject, IImageStation, IMetadataProvider, IEquatable<IImageStation>, IEquatable<ImageStation>
	{
		private static readonly EqualsBuilder<ImageStation> EqualsBuilder = new EqualsBuilder<ImageStation>()
				.Include(d => d.Setup)
				.Compile();
		private static readonly HashCodeBuilder<ImageStation> HashCodeBuilder = new HashCodeBuilder<ImageStation>()
				.Include(d => d.Setup)
				.Compile();
		
		[DataMember(Name = "S")]
		private ISetup setup;
		[DataMember(Name = "I")]
		private List<IImage> images;
        
        /// <summary>Adds the image to the <see cref="Images"/> of the <see cref="ImageStation"/> if it was taken with a wide angle camera.</summary>
        public void Add(IImage image)
		{
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            if (image.CameraKind == CameraKind.WideAngle)
            {
                this.images.Add(image);
            }
		}

		/// <summary>Default constructor.</summary>
		public ImageStation()
		{
			this.images = new List<IImage>();
		}

		/// <summary>Copy constructor from <see cref="ImageStation"/>.</summary>
		public ImageStation(ImageStation other)
		{
			this.images = new List<IImage>();
			this.CloneFrom(other);
		}
		
		/// <summary>Gets or sets the <see cref="Setup"/> of the <see cref="ImageStation"/>.</summary>
		public ISetup Setup
		{
			get
			{
				return this.setup;
			}
			set
			{
				ThrowIfReadOnly();
				this.setup = value;
			}
		}

		/// <summary>Gets or sets the <see cref="Images"/> of the <see cref="ImageStation"/>.</summary>
		public List<IImage> Images
		{
			get
			{
				return this.images;
			}
			private set
			{
				ThrowIfReadOnly();
				this.images = value;
			}
		}
		
		/// <summary>Compares two objects for equality.</summary>
		///
		/// <param name = "other">
		/// The other instance to compare with.
		/// </param>
		///
		/// <returns>
		/// <c>true</c> if the two objects are equal; <c>false</c> otherwise.
		/// </returns>
        public bool Equals(ImageStation other)
        {
            return (other != null) && (other.GetType() == this.GetType()) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>Compares two objects for equality.</summary>
        ///
        /// <param name = "obj">
        /// The object to compare with the current object.
        /// </param>
        ///
        /// <returns>
        /// <c>true</c> if the specified object is a <see cref="ImageStation"/> and value
        /// equal; <c>false</c> otherwise.
        /// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ImageStation);
		}

        /// <inheritdoc/>
        public bool Equals(IImageStation other)
        {
            return ImageStationMetadata.AreEqual(this, other);
        }

		/// <summary>Computes a hash code value for this instance.</summary>
		/// <remarks>
		/// This method uses all metadata properties (including inherited ones), which will directly or indirectly access the <see cref="DataMember"/> fields.
		/// </remarks>
		///
		/// <returns>
		/// A hash code value for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>Write protects the current instance.</summary>
		/// <remarks>
		/// Write protected objects cannot be changed and no child objects can be added/removed.
		/// To undo the operation, create a copy of the current object with the method <see cref="DomainObject.Clone()"/>.
		/// </remarks>
		///
		/// <returns>A read only version of the current instance.</returns>
		public ImageStation AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}
		
		/// <summary>Write protects the current instance and all referenced objects recursively.</summary>
		/// <remarks>
		/// <para>
		/// Write protected objects cannot be changed and no child objects can be added/removed. Constant objects cannot be made
		/// writable again. To undo the operation, create a copy of the current object with the method <see cref="DomainObject.Clone()"/>.
		/// </para>
		/// <para>
		/// Referenced objects (i.e. objects in a child-parent relationship, references with attribute <see cref="DataMemberAttribute.EmitDefaultValue"/>) are not part of the operation.
		/// </para>
		/// </remarks>
		///
		/// <returns>A constant version of the current instance.</returns>
		public ImageStation AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		/// <summary>Creates a new writable copy of the current instance.</summary>
		///
		/// <returns>A new writable copy of the current instance.</returns>
		public ImageStation CreateWritableClone()
		{
			return new ImageStation(this);
		}
	}
}
