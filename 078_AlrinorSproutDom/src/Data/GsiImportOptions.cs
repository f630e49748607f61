using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Dom.Data
{
	[Serializable]
	[MetadataType (typeof (GsiImportOptionsMetadata))]
	[GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GsiImportOptions : DomainObject, IGsiImportOptions
	{
		private static EqualsBuilder<GsiImportOptions> EqualsBuilder;

		private static HashCodeBuilder<GsiImportOptions> HashCodeBuilder;

		
		[DataMember (Name = "ck")]
		private GsiCodingKind codingKind;
		
		[DataMember (Name = "csk")]
		private GsiCodingStoreKind codingStoreKind;
		
		[DataMember (Name = "lu")]
		private LinearUnit linearUnit;

		public GsiImportOptions ()
		{
			codingKind = GsiCodingKind.Thematic;
			codingStoreKind = GsiCodingStoreKind.PreviousPoint;
			linearUnit = LinearUnit.Meter;
		}

		public GsiImportOptions (GsiImportOptions other)
		{
			codingKind = GsiCodingKind.Thematic;
			codingStoreKind = GsiCodingStoreKind.PreviousPoint;
			linearUnit = LinearUnit.Meter;
			CloneFrom (other);
		}

		/// <summary>
		/// Gets or sets Alrinor.Sprout.Dom.GsiCodingKind for the current Alrinor.Sprout.Dom.GsiImportOptions.
		/// </summary>
		public GsiCodingKind CodingKind { 
			get {
				return codingKind;
			}
			set {
				ThrowIfReadOnly (); 
				codingKind = value;
			}
		}
		/// <summary>
		/// Gets or sets Alrinor.Sprout.Dom.GsiCodingStoreKind for the current Alrinor.Sprout.Dom.GsiImportOptions.
		/// </summary>
		public GsiCodingStoreKind CodingStoreKind { 
			get {
				return codingStoreKind;
			}
			set {
				ThrowIfReadOnly (); 
				codingStoreKind = value;
			}
		}
		/// <summary>
		/// Gets or sets Alrinor.Sprout.Math.Units.LinearUnit for the current Alrinor.Sprout.Dom.GsiImportOptions.
		/// </summary>
		public LinearUnit LinearUnit { 
			get {
				return linearUnit;
			}
			set {
				ThrowIfReadOnly (); 
				linearUnit = value;
			}
		}

		public bool Equals(GsiImportOptions other)
		{
			if (other == null)
			{
				return false;
			}
			if (GetType() != other.GetType())
			{
				return false;
			}
			return EqualsBuilder.AreEqual (this, other);
		}

		/// <summary>
		///   Compares two object values.
		/// </summary>
		/// <param name="obj">Object of Alrinor.Sprout.Dom.GsiImportOptions.</param>
		/// <returns>
		/// <b>true</b> if the current instance and <b>obj</b> are of the same type and have the same
		/// value, otherwise <b>false</b>.
		/// </returns>
		public override bool Equals (object obj)
		{
			var other = obj as GsiImportOptions;
			return Equals (other);
		}

		public bool Equals(IGsiImportOptions other)
		{
			return GsiImportOptionsMetadata.AreEqual ((IGsiImportOptions)this, other);
		}

		/// <summary>
		///   Returns the hash code for this instance.
		/// </summary>
		public override int GetHashCode ()
		{
			return HashCodeBuilder.ComputeHashCode (this, GetType ().GetHashCode ());
		}

		/// <summary>
		///   Converts the current Alrinor.Sprout.Dom.GsiImportOptions instance to a read-only Alrinor.Sprout.Dom.GsiImportOptions
		///   instance.
		/// </summary>
		/// <returns>The current Alrinor.Sprout.Dom.GsiImportOptions instance as read-only Alrinor.Sprout.Dom.GsiImportOptions
		///   instance.</returns>
		public GsiImportOptions AsReadOnly ()
		{
			MakeReadOnly ();
			return this;
		}

		/// <summary>
		///   Converts the current Alrinor.Sprout.Dom.GsiImportOptions instance to a constant Alrinor.Sprout.Dom.GsiImportOptions
		///   instance.
		/// </summary>
		/// <returns>The current Alrinor.Sprout.Dom.GsiImportOptions instance as constant Alrinor.Sprout.Dom.GsiImportOptions
		///   instance.</returns>
		public GsiImportOptions AsConstant ()
		{
			MakeConstant ();
			return this;
		}

		/// <summary>
		///   Creates a writable clone (deep copy) of the current writable Alrinor.Sprout.Dom.GsiImportOptions instance, which is
		///   independent from the original instance.
		/// </summary>
		/// <returns>A writable clone (deep copy) of the current Alrinor.Sprout.Dom.GsiImportOptions instance.</returns>
		public GsiImportOptions CreateWritableClone ()
		{
			return new GsiImportOptions (this);
		}

		static GsiImportOptions ()
		{
			EqualsBuilder = 
				new EqualsBuilder<GsiImportOptions> ()
					.Include (p => p.CodingKind)
					.Include (p => p.CodingStoreKind)
					.Include (p => p.LinearUnit)
					.Compile ();
			HashCodeBuilder = 
				new HashCodeBuilder<GsiImportOptions> ()
					.Include (p => p.CodingKind)
					.Include (p => p.CodingStoreKind)
					.Include (p => p.LinearUnit)
					.Compile ();
		}
	}
}
