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
	#region <GeomosNowExportOptions>
	/// <summary>
	/// PLEASE EDIT METADATA FILE: GeomosNowExportOptionsMetadata.template.cs to add a description of this class using /dn:Description()
	/// </summary>
	[Serializable]
	[global::Alrinor.Sprout.Model.MetadataType(typeof(GeomosNowExportOptionsMetadata))]
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GeomosNowExportOptions : DomainObject, IGeomosNowExportOptions, IEquatable<IGeomosNowExportOptions>, IEquatable<GeomosNowExportOptions>
	{
		#region Static Properties

		private static EqualsBuilder<GeomosNowExportOptions> EqualsBuilder;
		private static HashCodeBuilder<GeomosNowExportOptions> HashCodeBuilder;

		static GeomosNowExportOptions()
		{
			EqualsBuilder = new EqualsBuilder<GeomosNowExportOptions>().Compile();
			HashCodeBuilder = new HashCodeBuilder<GeomosNowExportOptions>().Compile();
		}

		#endregion

		#region Fields

		[DataMember(Name = "prc")]
		private List<PointRoleCategory> pointRoleCategories;

		#endregion

		#region Constructors


		/// <summary>
		/// Constructor
		/// </summary>
		public GeomosNowExportOptions()
		{
			pointRoleCategories = new List<PointRoleCategory>();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">others to copy from</param>
		public GeomosNowExportOptions(GeomosNowExportOptions other)
		{
			pointRoleCategories = new List<PointRoleCategory>();

			CloneFrom(other);
		}
		#endregion

		#region Properties



		/// <summary>
		/// Accesses the PointRoleCategories
		/// </summary>
		public List<PointRoleCategory> PointRoleCategories
		{
			get { return pointRoleCategories; }
			private set { ThrowIfReadOnly(); pointRoleCategories = value; }
		}

		#endregion


		#region IEquatable members

		/// <summary>
		/// Test for equality
		/// </summary>
		/// <param name="other">The obj to test against</param>
		/// <returns><c>True</c> if objects are equal</returns>
		public bool Equals(GeomosNowExportOptions other)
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
			return Equals(obj as GeomosNowExportOptions);
		}

		/// <summary>
		/// Test for equality
		/// </summary>
		/// <param name="other">The obj to test against</param>
		/// <returns><c>True</c> if objects are equal</returns>
		public bool Equals(IGeomosNowExportOptions other)
		{
			return GeomosNowExportOptionsMetadata.AreEqual(this, other); ;
		}


		/// <summary>
		/// Get the hashcode for the object
		/// </summary>
		/// <returns>Returns the hash code</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
		}

		#endregion

		#region Interface Implementations of IReadOnly, IConstant, and ICloneable

		/// <summary>
		/// Makes the current instance read-only, thus preventing changes
		/// </summary>
		/// <returns>current instance, which can only be used to read the data afterwards.</returns>
		public GeomosNowExportOptions AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes the current instance constant, thus preventing all changes
		/// </summary>
		/// <returns>current instance, which can only be used to read the data afterwards.</returns>
		public GeomosNowExportOptions AsConstant()
		{
			MakeConstant();
			return this;
		}

		/// <summary>
		/// Creates a writable clone instance, which can be changed/updated. 
		/// </summary>
		/// <returns></returns>
		public GeomosNowExportOptions CreateWritableClone()
		{
			return new GeomosNowExportOptions(this);
		}

		#endregion
	}
	#endregion

	//=====================================================================================
	// Metadata Classes
	//=====================================================================================
	#region <GeomosNowExportOptionsMetadata>
	/// <summary>
	/// Metadata class for GeomosNowExportOptions
	/// </summary>
	[Serializable]
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GeomosNowExportOptionsMetadata : MetadataObject
	{
		#region Static Properties

		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IGeomosNowExportOptions> EqualsBuilder;

		static GeomosNowExportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGeomosNowExportOptions>().Compile();
		}

		#endregion

		#region Properties

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return (typeof(GeomosNowExportOptions)); }
		}

		public override Type InterfaceType
		{
			get { return (typeof(IGeomosNowExportOptions)); }
		}

		#endregion

		/// <summary>
		/// Returns whether the objects are equals, as defined by the properties of this type
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool AreEqual(IGeomosNowExportOptions a, IGeomosNowExportOptions b)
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
	 		return AreEqual(a as IGeomosNowExportOptions, b as IGeomosNowExportOptions);
		}

		#region Create Methods

		/// <summary>
		/// Create the properties dictionary
		/// </summary>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>()
			{
				{ "PointRoleCategories", new PropertyMetadata<IGeomosNowExportOptions, List<PointRoleCategory>>("PointRoleCategories", (MeasureBase)null, CheckedConstraints<List<PointRoleCategory>>.Empty, EnforcedConstraints<List<PointRoleCategory>>.Empty, false) },
			};
		}

		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		public GeomosNowExportOptionsMetadata()
	    {
		}

	}
	#endregion
}
