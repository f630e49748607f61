using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
	[Serializable]
	[MetadataType(typeof(LineStyleMetadata))][System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class LineStyle : Groupable, ILineStyle, IEquatable<ILineStyle>, IEquatable<LineStyle>
	{
		#region Fields
		[DataMember(Name = "n")]
		private string name;
		[DataMember(Name = "d")]
		private string description;
		[DataMember(Name = "f")]
		private string definition;
		[DataMember(Name = "sf")]
		private IDictionary<string, byte[]> shapeFiles;
		#endregion

		/// <summary>
		/// Matches one label of an extended Definition: a bracketed ["text",font family] between the dash lengths.
		/// </summary>
		public const string LabelExtendedDefinition = @"\[[^\[\]]*\]";

		#region Constructors
		public LineStyle()
		{
		}
		public LineStyle(LineStyle other)
		{
			CloneFrom(other);
		}
		#endregion

		#region Properties
		public string Name
		{
		   get
		   {
		      return name;
		   }
		   set
		   {
		     ThrowIfReadOnly();
		     NotNullConstraint.ThrowIfNotSatisfied(value);
		     NotEmptyConstraint.ThrowIfNotSatisfied(value);
		      name = value;
		   }
		}
		public string Description
		{
		   get
		   {
		      return description;
		   }
		   set
		   {
		     ThrowIfReadOnly();
		      description = value;
		   }
		}
		public string Definition
		{
		   get
		   {
		      return definition;
		   }
		   set
		   {
		     ThrowIfReadOnly();
		      definition = value;
		   }
		}
		public IDictionary<string, byte[]> ShapeFiles
		{
		   get
		   {
		      return shapeFiles;
		   }
		   set
		   {
		     ThrowIfReadOnly();
		      shapeFiles = value;
		   }
		}
		#endregion Properties

		#region Equality Comparisons
		public bool Equals(LineStyle other)
		{
			return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as LineStyle);
		}
		
		public bool Equals(ILineStyle other)
		{
			return LineStyleMetadata.AreEqual(this, other);
		}
		
		private static readonly EqualsBuilder<LineStyle> EqualsBuilder = new EqualsBuilder<LineStyle>()
			.Include(o => o.Name)
			.Include(o => o.Description)
			.Include(o => o.Definition)
			.Compile();
		
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		
		private static readonly HashCodeBuilder<LineStyle> HashCodeBuilder = new HashCodeBuilder<LineStyle>()
			.Include(o => o.Name)
			.Include(o => o.Description)
			.Include(o => o.Definition)
			.Compile();
		#endregion Equality Comparisons

		#region Conversion and Cloning
		public LineStyle AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}
		
		public LineStyle AsConstant()
		{
			this.MakeConstant();
			return this;
		}
		
		public LineStyle CreateWritableClone()
		{
			return new LineStyle(this);
		}
		#endregion
	}
	
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class LineStyleMetadata : MetadataObject
	{
	
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		public override IDictionary<string, IPropertyMetadata> Properties
		{
		   get
		   {
		      return properties.Value;
		   }
		}

		public override Type DomType
		{
		   get
		   {
		      return typeof(LineStyle);
		   }
		}
		
		public override Type InterfaceType
		{
		   get
		   {
		      return typeof(ILineStyle);
		   }
		}

		public static bool AreEqual(ILineStyle a, ILineStyle b)
		{
		      return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		public override bool AreInterfaceEqual(object a, object b)
		{
			return LineStyleMetadata.AreEqual(a as ILineStyle, b as ILineStyle);
		}
		private static readonly EqualsBuilder<ILineStyle> EqualsBuilder = new EqualsBuilder<ILineStyle>()
			.Include(o => o.Name)
			.Include(o => o.Description)
			.Include(o => o.Definition)
			.Compile();
		
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var dictionary = new Dictionary<string, IPropertyMetadata>();
			dictionary.Add("Name", new PropertyMetadata<ILineStyle, string>( "Name", (MeasureBase)null, new CheckedConstraints<string>(new ICheckableConstraint<string>[]{
			    new NotNullConstraint(),
			    new NotEmptyConstraint(),
			}), EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Description", new PropertyMetadata<ILineStyle, string>( "Description", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Definition", new PropertyMetadata<ILineStyle, string>( "Definition", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("ShapeFiles", new PropertyMetadata<ILineStyle, IDictionary<string, byte[]>>( "ShapeFiles", (MeasureBase)null, CheckedConstraints<IDictionary<string, byte[]>>.Empty, EnforcedConstraints<IDictionary<string, byte[]>>.Empty, false));
			return dictionary;
		}
	}
}
