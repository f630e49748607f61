/*
 * Holds ASCII export settings on top of what AsciiTemplate holds: culture name, header and
 * free-code flags, special-code settings, three precisions, default file extension, and lists for
 * items, column order, row order and point roles. Every setter calls ThrowIfReadOnly before it
 * stores a value, so the state set by AsReadOnly or AsConstant is checked before any field
 * changes. Equality and hash codes combine the base class result with ten scalar properties listed
 * in the static constructor; the four lists take part in neither. CreateWritableClone builds a
 * separate instance through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
namespace Alrinor.Sprout.Dom.Project
{
	/// <summary>
	/// Class AsciiExportTemplate is part of Generated Code
	/// </summary>
	[Serializable]
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof (AsciiExportTemplateMetadata))]
	public sealed class AsciiExportTemplate : AsciiTemplate, IAsciiExportTemplate, IEquatable<IAsciiExportTemplate>, IEquatable<AsciiExportTemplate>
	{
		#region Non-XML Serialized Fields

		/// <summary>
		/// Built once in the static constructor and shared by all instances; it compares only the
		/// properties named there.
		/// </summary>
		private static readonly EqualsBuilder<AsciiExportTemplate> EqualsBuilder;
		/// <summary>
		/// Uses the same ten properties as EqualsBuilder, so two instances it calls equal also get
		/// the same added hash part.
		/// </summary>
		private static readonly HashCodeBuilder<AsciiExportTemplate> HashCodeBuilder;

		#endregion
		#region Private Fields

		/// <summary>
		/// The DataMember names are the keys used in the serialized form. Changing one changes what
		/// is written and read, while the C# field name can be renamed without that effect.
		/// </summary>
		[DataMember (Name = "ai")]
		private List<string> asciiItems;
		[DataMember (Name = "ec")]
		private string exportCultureName;
		[DataMember (Name = "co")]
		private List<string> columnOrder;
		[DataMember (Name = "eh")]
		private bool exportHeader;
		[DataMember (Name = "scd")]
		private string specialCodeDelimiter;
		[DataMember (Name = "sce")]
		private string specialCodeExpression;
		[DataMember (Name = "scli")]
		private bool useExtraSpecialCodeStartOfLineIdentifier;
		[DataMember (Name = "efc")]
		private bool exportFreeCodes;
		[DataMember (Name = "ro")]
		private List<string> rowOrder;
		[DataMember (Name = "pr")]
		private List<PointRole> pointRoles;
		[DataMember (Name = "lp")]
		private int linearPrecision;
		[DataMember (Name = "llp")]
		private int latLongPrecision;
		[DataMember (Name = "tp")]
		private int timePrecision;
		[DataMember (Name = "dfe")]
		private string defaultFileExtension;

		#endregion

		/// <summary>
		/// Both builders list the same properties in the same order. A property added to one and
		/// not the other would let equal instances hash differently.
		/// </summary>
		static AsciiExportTemplate ()
		{
			EqualsBuilder = new EqualsBuilder<AsciiExportTemplate> ()
				.Include (template => template.ExportCultureName)
				.Include (template => template.ExportHeader)
				.Include (template => template.SpecialCodeDelimiter)
				.Include (template => template.SpecialCodeExpression)
				.Include (template => template.UseExtraSpecialCodeStartOfLineIdentifier)
				.Include (template => template.ExportFreeCodes)
				.Include (template => template.LinearPrecision)
				.Include (template => template.LatLongPrecision)
				.Include (template => template.TimePrecision)
				.Include (template => template.DefaultFileExtension)
				.Compile ();
			HashCodeBuilder = new HashCodeBuilder<AsciiExportTemplate> ()
				.Include (template => template.ExportCultureName)
				.Include (template => template.ExportHeader)
				.Include (template => template.SpecialCodeDelimiter)
				.Include (template => template.SpecialCodeExpression)
				.Include (template => template.UseExtraSpecialCodeStartOfLineIdentifier)
				.Include (template => template.ExportFreeCodes)
				.Include (template => template.LinearPrecision)
				.Include (template => template.LatLongPrecision)
				.Include (template => template.TimePrecision)
				.Include (template => template.DefaultFileExtension)
				.Compile ()
			;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="AsciiExportTemplate"/> class.
		/// </summary>
		public AsciiExportTemplate()
		{
			// Every list starts empty rather than null, so list getters return a usable list on a
			// new instance.
			this.asciiItems = new List<string>();
			this.columnOrder = new List<string>();
			this.rowOrder = new List<string>();
			this.pointRoles = new List<PointRole>();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="AsciiExportTemplate"/> class.
		/// </summary>
		/// <param name="other">The other instance to copy from.</param>
		public AsciiExportTemplate(AsciiExportTemplate other)
		{
			// The lists are created before CloneFrom runs, so each list field is non-null even if
			// CloneFrom does not assign it.
			this.asciiItems = new List<string>();
			this.columnOrder = new List<string>();
			this.rowOrder = new List<string>();
			this.pointRoles = new List<PointRole>();
			this.CloneFrom(other);
		}
		#region Properties

		public List<string> AsciiItems
		{
			// Returns the stored list itself, not a copy, so the caller and this instance share
			// one list.
			get
			{
				return (this.asciiItems)
					
				;
			}
			set
			{
				// The check runs before the assignment, so if it throws, the field keeps its old
				// value.
				this.ThrowIfReadOnly();
				this.asciiItems = value;
			}
		}
		public string ExportCultureName
		{
			get
			{
				return (this.exportCultureName)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.exportCultureName = value;
			}
		}
		public List<string> ColumnOrder
		{
			get
			{
				return (this.columnOrder)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.columnOrder = value;
			}
		}
		public bool ExportHeader
		{
			get
			{
				return (this.exportHeader)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.exportHeader = value;
			}
		}
		public string SpecialCodeDelimiter
		{
			get
			{
				return (this.specialCodeDelimiter)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.specialCodeDelimiter = value;
			}
		}
		public string SpecialCodeExpression
		{
			get
			{
				return (this.specialCodeExpression)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.specialCodeExpression = value;
			}
		}
		public bool UseExtraSpecialCodeStartOfLineIdentifier
		{
			get
			{
				return (this.useExtraSpecialCodeStartOfLineIdentifier)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.useExtraSpecialCodeStartOfLineIdentifier = value;
			}
		}
		public bool ExportFreeCodes
		{
			get
			{
				return (this.exportFreeCodes)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.exportFreeCodes = value;
			}
		}
		public List<string> RowOrder
		{
			get
			{
				return (this.rowOrder)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.rowOrder = value;
			}
		}
		public List<PointRole> PointRoles
		{
			get
			{
				return (this.pointRoles)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.pointRoles = value;
			}
		}
		public int LinearPrecision
		{
			get
			{
				return (this.linearPrecision)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.linearPrecision = value;
			}
		}
		public int LatLongPrecision
		{
			get
			{
				return (this.latLongPrecision)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.latLongPrecision = value;
			}
		}
		public int TimePrecision
		{
			get
			{
				return (this.timePrecision)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.timePrecision = value;
			}
		}
		public string DefaultFileExtension
		{
			get
			{
				return (this.defaultFileExtension)
					
				;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.defaultFileExtension = value;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Determines whether the instance equals the specified instance.
		/// </summary>
		/// <param name="other">The specified instance.</param>
		/// <returns>
		/// <c>true</c> if equal, <c>false</c> otherwise.
		/// </returns>
		public bool Equals(AsciiExportTemplate other)
		{
			// Both parts must hold. The base comparison covers the AsciiTemplate state, and
			// EqualsBuilder covers the ten scalar properties of this class.
			return (base.Equals((AsciiTemplate)other))
				&& (EqualsBuilder.AreEqual(this, other))
				;
		}
		/// <summary>
		/// Determines whether the instance equals the specified instance.
		/// </summary>
		/// <param name="obj">The specified instance.</param>
		/// <returns>
		/// <c>true</c> if equal, <c>false</c> otherwise.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A value that is not an AsciiExportTemplate becomes null through the as cast, and
			// that null is what reaches the typed overload.
			return this.Equals(obj as AsciiExportTemplate);
		}
		/// <summary>
		/// Determines whether the instance equals the specified instance.
		/// </summary>
		/// <param name="other">The specified instance.</param>
		/// <returns>
		/// <c>true</c> if equal, <c>false</c> otherwise.
		/// </returns>
		public bool Equals(IAsciiExportTemplate other)
		{
			// Interface comparison goes through AsciiExportTemplateMetadata.AreEqual rather than
			// through EqualsBuilder, so it follows whatever rules that class applies.
			return AsciiExportTemplateMetadata.AreEqual(this, other);
		}
		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// The base class hash is passed in as the starting value, and the ten scalar
			// properties are folded into it.
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode())
				
			;
		}
		/// <summary>
		/// Marks the instance as read-only.
		/// </summary>
		/// <returns>The read-only instance.</returns>
		public AsciiExportTemplate AsReadOnly()
		{
{
// Changes the state of this instance and returns the same object, not a copy, so the call can be
// chained.
this.MakeReadOnly();
			return (this);
}
		}
		/// <summary>
		/// Marks the instance as constant.
		/// </summary>
		/// <returns>The constant instance.</returns>
		public AsciiExportTemplate AsConstant()
		{
{
// Like AsReadOnly, this acts on this instance and returns it, so every holder of a reference sees
// the new state.
this.MakeConstant();
			return (this);
}
		}
		/// <summary>
		/// Creates a writable clone.
		/// </summary>
		/// <returns>The writable clone.</returns>
		public AsciiExportTemplate CreateWritableClone()
		{
			// Builds a new instance from this one through the copy constructor, and this instance
			// is left unchanged.
			return (new AsciiExportTemplate(this));
		}
		#endregion
	}
}
