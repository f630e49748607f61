using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	[MetadataType(typeof(LandXmlExportOptionsMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public class LandXmlExportOptions : DomainObject, ILandXmlExportOptions, IDataOptions, IMetadataProvider, IEquatable<ILandXmlExportOptions>, IEquatable<LandXmlExportOptions>
	{
		static LandXmlExportOptions()
		{
			var eb = new EqualsBuilder<LandXmlExportOptions>();
			var p = Expression.Parameter(typeof(LandXmlExportOptions), "options");

			EqualsBuilder = eb
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ShapeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_ClosedGeometryExportKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeAlignments")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeInfrastructures")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeMaterialSurfaces")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SimplifyGeometry")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SurveyHeaderName")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ShapeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SplineExportKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_UseOnlyHighestPointRole")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_UseSinglmiviLorHeaderName")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ExportCodeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_ExportCodeKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_CodeExportExpression")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_DescriptionExportExpression")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_FieldSeparator")), p))
				.Compile();

			var hcb = new HashCodeBuilder<LandXmlExportOptions>();
			p = Expression.Parameter(typeof(LandXmlExportOptions), "options");

			HashCodeBuilder = hcb
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ShapeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_ClosedGeometryExportKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeAlignments")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeInfrastructures")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_IncludeMaterialSurfaces")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SimplifyGeometry")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SurveyHeaderName")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ShapeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_SplineExportKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_UseOnlyHighestPointRole")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, bool>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_UseSinglmiviLorHeaderName")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, ExportCodeKind>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_ExportCodeKind")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_CodeExportExpression")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_DescriptionExportExpression")), p))
				.Include(Expression.Lambda<Func<LandXmlExportOptions, string>>(Expression.Property(p, typeof(LandXmlExportOptions).GetMethod("get_FieldSeparator")), p))
				.Compile();
		}

		public LandXmlExportOptions()
		{
			this.closedGeometryExportKind = ShapeKind.Straight;
			this.splineExportKind = ShapeKind.Arc;
			this.useOnlyHighestPointRole = true;
			this.codeExportExpression = "_id_";
			this.descriptionExportExpression = "Description";
			this.fieldSeparator = ";";
		}

		public LandXmlExportOptions(LandXmlExportOptions other) 
		{
			this.closedGeometryExportKind = ShapeKind.Straight;
			this.splineExportKind = ShapeKind.Arc;
			this.useOnlyHighestPointRole = true;
			this.codeExportExpression = "_id_";
			this.descriptionExportExpression = "Description";
			this.fieldSeparator = ";";
			this.CloneFrom(other);
		}

		[DataMember(Name = "cgek")]
		private ShapeKind closedGeometryExportKind;

		public ShapeKind ClosedGeometryExportKind
		{
			get {
				return this.closedGeometryExportKind;
			}
			set {
				this.ThrowIfReadOnly();
				this.closedGeometryExportKind = value;
			}
		}

		[DataMember(Name = "ia")]
		private bool includeAlignments;

		public bool IncludeAlignments
		{
			get {
				return this.includeAlignments;
			}
			set {
				this.ThrowIfReadOnly();
				this.includeAlignments = value;
			}
		}

		[DataMember(Name = "ii")]
		private bool includeInfrastructures;

		public bool IncludeInfrastructures
		{
			get {
				return this.includeInfrastructures;
			}
			set {
				this.ThrowIfReadOnly();
				this.includeInfrastructures = value;
			}
		}

		[DataMember(Name = "ims")]
		private bool includeMaterialSurfaces;

		public bool IncludeMaterialSurfaces
		{
			get {
				return this.includeMaterialSurfaces;
			}
			set {
				this.ThrowIfReadOnly();
				this.includeMaterialSurfaces = value;
			}
		}

		[DataMember(Name = "sg")]
		private bool simplifyGeometry;

		public bool SimplifyGeometry
		{
			get {
				return this.simplifyGeometry;
			}
			set {
				this.ThrowIfReadOnly();
				this.simplifyGeometry = value;
			}
		}

		[DataMember(Name = "shn")]
		private string surveyHeaderName;

		public string SurveyHeaderName
		{
			get {
				return this.surveyHeaderName;
			}
			set {
				this.ThrowIfReadOnly();
				this.surveyHeaderName = value;
			}
		}

		[DataMember(Name = "sek")]
		private ShapeKind splineExportKind;

		public ShapeKind SplineExportKind
		{
			get {
				return this.splineExportKind;
			}
			set {
				this.ThrowIfReadOnly();
				this.splineExportKind = value;
			}
		}

		[DataMember(Name = "hp")]
		private bool useOnlyHighestPointRole;

		public bool UseOnlyHighestPointRole
		{
			get {
				return this.useOnlyHighestPointRole;
			}
			set {
				this.ThrowIfReadOnly();
				this.useOnlyHighestPointRole = value;
			}
		}

		[DataMember(Name = "usshn")]
		private bool useSinglmiviLorHeaderName;

		public bool UseSinglmiviLorHeaderName
		{
			get {
				return this.useSinglmiviLorHeaderName;
			}
			set {
				this.ThrowIfReadOnly();
				this.useSinglmiviLorHeaderName = value;
			}
		}

		[DataMember(Name = "eck")]
		private ExportCodeKind exportCodeKind;

		public ExportCodeKind ExportCodeKind
		{
			get {
				return this.exportCodeKind;
			}
			set {
				this.ThrowIfReadOnly();
				this.exportCodeKind = value;
			}
		}

		[DataMember(Name = "cce")]
		private string codeExportExpression;

		public string CodeExportExpression
		{
			get {
				return this.codeExportExpression;
			}
			set {
				this.ThrowIfReadOnly();
				this.codeExportExpression = value;
			}
		}

		[DataMember(Name = "dee")]
		private string descriptionExportExpression;

		public string DescriptionExportExpression
		{
			get {
				return this.descriptionExportExpression;
			}
			set {
				this.ThrowIfReadOnly();
				this.descriptionExportExpression = value;
			}
		}

		[DataMember(Name = "fs")]
		private string fieldSeparator;

		public string FieldSeparator
		{
			get {
				return this.fieldSeparator;
			}
			set {
				this.ThrowIfReadOnly();
				this.fieldSeparator = value;
			}
		}

		#region IEquatable<LandXmlExportOptions> Members
		public bool Equals(LandXmlExportOptions other) 
		{
			if((object)other == null) 
				return false;
			if (this.GetType() != other.GetType())
				return false;
			return EqualsBuilder.AreEqual(this, other);
		}
		#endregion

		#region Object Members
		public override bool Equals(object obj) 
		{
			return Equals(obj as LandXmlExportOptions);
		}
	
		#endregion

		#region ILandXmlExportOptions Members
		public bool Equals(ILandXmlExportOptions other) 
		{
			return LandXmlExportOptionsMetadata.AreEqual(this, other);
		}
		#endregion

		#region Object Members
		public override int GetHashCode() 
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		#endregion

		public LandXmlExportOptions AsReadOnly() 
		{
			this.MakeReadOnly();
			return this;
		}

		public LandXmlExportOptions AsConstant() 
		{
			this.MakeConstant();
			return this;
		}

		private static EqualsBuilder<LandXmlExportOptions> EqualsBuilder;

		private static HashCodeBuilder<LandXmlExportOptions> HashCodeBuilder;
	}
}
