using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Imaging.Applications
{
	/// <summary>
	/// Represents Stereo Pair Application.
	/// </summary>
	[MetadataType(typeof(StereoPairApplicationMetadata))]
	[global::System.Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class StereoPairApplication : Application, IStereoPairApplication, IApplication, IMetadataProvider, IEquatable<IApplication>, IEquatable<IStereoPairApplication>, IEquatable<StereoPairApplication>
	{
		private static readonly EqualsBuilder<StereoPairApplication> EqualsBuilder = new EqualsBuilder<StereoPairApplication>().Compile();
		private static readonly HashCodeBuilder<StereoPairApplication> HashCodeBuilder = new HashCodeBuilder<StereoPairApplication>().Compile();
		[DataMember(Name = "IPR")]
		private List<IStereoPair> stereoPairs;

		public List<IStereoPair> StereoPairs
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.stereoPairs;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			private set
			{
				this.ThrowIfReadOnly();
				this.stereoPairs = value;
			}
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public StereoPairApplication()
		{
			this.stereoPairs = new List<IStereoPair>();
		}

		/// <summary>
		/// Initializes a new instance. The copy is writable.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public StereoPairApplication(StereoPairApplication other)
		{
			this.stereoPairs = new List<IStereoPair>();
			this.CloneFrom(other);
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public bool Equals(StereoPairApplication other)
		{
			if (base.Equals((Application)other))
				return StereoPairApplication.EqualsBuilder.AreEqual(this, other);
			return false;
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal. This
		/// is the default implementation from Object.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public override bool Equals(object obj)
		{
			return this.Equals(obj as StereoPairApplication);
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public bool Equals(IStereoPairApplication other)
		{
			return StereoPairApplicationMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Return a hash code. This is the default implementation from Object.
		/// </summary>
		/// <returns>The hash code.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public override int GetHashCode()
		{
			return StereoPairApplication.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public StereoPairApplication AsReadOnly()
		{
			((DomainObject)this).MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes this instance constant.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public StereoPairApplication AsConstant()
		{
			((DomainObject)this).MakeConstant();
			return this;
		}

		/// <summary>
		/// Creates a new instance that is a writable clone
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public StereoPairApplication CreateWritableClone()
		{
			return new StereoPairApplication(this);
		}
	}
}
