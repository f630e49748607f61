using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Data
{
	#region <TdsImportOptions>
	/// <summary>
	/// PLEASE EDIT METADATA FILE: TdsImportOptionsMetadata.template.cs to add a description of this class using /dn:Description()
	/// </summary>
	[Serializable]
	[global::Alrinor.Sprout.Model.MetadataType(typeof(TdsImportOptionsMetadata))]
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TdsImportOptions : DomainObject, ITdsImportOptions, IEquatable<ITdsImportOptions>, IEquatable<TdsImportOptions>
	{
		#region Static Properties

		private static EqualsBuilder<TdsImportOptions> EqualsBuilder;
		private static HashCodeBuilder<TdsImportOptions> HashCodeBuilder;

		static TdsImportOptions()
		{
			EqualsBuilder = new EqualsBuilder<TdsImportOptions>()
				.Include<TdsCodingSourceKind>(o => o.CodingSourceKind)
				.Include<PointRole>(o => o.PointRole)
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<TdsImportOptions>()
				.Include<TdsCodingSourceKind>(o => o.CodingSourceKind)
				.Include<PointRole>(o => o.PointRole)
				.Compile();
		}

		#endregion

		#region Fields

		[DataMember(Name = "csk")]
		private TdsCodingSourceKind codingSourceKind;
		[DataMember(Name = "pr")]
		private PointRole pointRole;

		#endregion

		#region Constructors


		/// <summary>
		/// Constructor
		/// </summary>
		public TdsImportOptions()
		{
			codingSourceKind = TdsCodingSourceKind.Description;
			pointRole = PointRole.UserEntered;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">others to copy from</param>
		public TdsImportOptions(TdsImportOptions other)
		{
			codingSourceKind = TdsCodingSourceKind.Description;
			pointRole = PointRole.UserEntered;

			CloneFrom(other);
		}
		#endregion

		#region Properties



		/// <summary>
		/// Accesses the CodingSourceKind
		/// </summary>
		public TdsCodingSourceKind CodingSourceKind
		{
			get { return codingSourceKind; }
			set { ThrowIfReadOnly(); codingSourceKind = value; }
		}
		/// <summary>
		/// Accesses the PointRole
		/// </summary>
		public PointRole PointRole
		{
			get { return pointRole; }
			set { ThrowIfReadOnly(); pointRole = value; }
		}

		#endregion


		#region IEquatable members

		/// <summary>
		/// Test for equality
		/// </summary>
		/// <param name="other">The obj to test against</param>
		/// <returns><c>True</c> if objects are equal</returns>
		public bool Equals(TdsImportOptions other)
		{
			if(other == null || other.GetType()!=(this.GetType()))
				return false;

			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Test for equality
		/// </summary>
		/// <param name="obj">The obj to test against</param>
		/// <returns><c>True</c> if objects are equal</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as TdsImportOptions);
		}

		/// <summary>
		/// Test for equality
		/// </summary>
		/// <param name="other">The obj to test against</param>
		/// <returns><c>True</c> if objects are equal</returns>
		public bool Equals(ITdsImportOptions other)
		{
			return TdsImportOptionsMetadata.AreEqual(this, other); ;
		}


		/// <summary>
		/// Get the hashcode for the object
		/// </summary>
		/// <returns>Returns the hash code</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		#endregion

		#region Interface Implementations of IReadOnly, IConstant, and ICloneable

		/// <summary>
		/// Makes the current instance read-only, thus preventing changes
		/// </summary>
		/// <returns>current instance, which can only be used to read the data afterwards.</returns>
		public TdsImportOptions AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes the current instance constant, thus preventing all changes
		/// </summary>
		/// <returns>current instance, which can only be used to read the data afterwards.</returns>
		public TdsImportOptions AsConstant()
		{
			MakeConstant();
			return this;
		}

		/// <summary>
		/// Creates a writable clone instance, which can be changed/updated. 
		/// </summary>
		/// <returns></returns>
		public TdsImportOptions CreateWritableClone()
		{
			return new TdsImportOptions(this);
		}

		#endregion
	}
	#endregion

	//=====================================================================================
	// Metadata Classes
	//=====================================================================================
	#region <TdsImportOptionsMetadata>
	/// <summary>
	/// Metadata class for TdsImportOptions
	/// </summary>
	[Serializable]
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TdsImportOptionsMetadata : MetadataObject
	{
		#region Static Properties

		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<ITdsImportOptions> EqualsBuilder;

		static TdsImportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<ITdsImportOptions>().Include(a => a.CodingSourceKind).Include(a => a.PointRole).Compile();
		}

		#endregion

		#region Properties

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return (typeof(TdsImportOptions)); }
		}

		public override Type InterfaceType
		{
			get { return (typeof(ITdsImportOptions)); }
		}

		#endregion

		/// <summary>
		/// Returns whether the objects are equals, as defined by the properties of this type
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool AreEqual(ITdsImportOptions a, ITdsImportOptions b)
		{
	 		return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Returns whether the objects are equals, as defined by the properties of this type
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
	 		return AreEqual(a as ITdsImportOptions, b as ITdsImportOptions);
		}

		#region Create Methods

		/// <summary>
		/// Create the properties dictionary
		/// </summary>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>()
			{
				{ "CodingSourceKind", new PropertyMetadata<ITdsImportOptions, TdsCodingSourceKind>("CodingSourceKind", (MeasureBase)null, CheckedConstraints<TdsCodingSourceKind>.Empty, EnforcedConstraints<TdsCodingSourceKind>.Empty, false) },
				{ "PointRole", new PropertyMetadata<ITdsImportOptions, PointRole>("PointRole", (MeasureBase)null, CheckedConstraints<PointRole>.Empty, EnforcedConstraints<PointRole>.Empty, false) },
			};
		}

		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		public TdsImportOptionsMetadata()
	    {
		}

	}
	#endregion
}
