namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;


	[Serializable]
	[MetadataType(typeof(NGSDataSheetImportOptionsMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class NGSDataSheetImportOptions : DomainObject, INGSDataSheetImportOptions, IEquatable<INGSDataSheetImportOptions>, IEquatable<NGSDataSheetImportOptions>
	{
		private static EqualsBuilder<NGSDataSheetImportOptions> EqualsBuilder;
		private static HashCodeBuilder<NGSDataSheetImportOptions> HashCodeBuilder;
		
		public NGSDataSheetImportOptions() : base()
		{
			this.pointIdSourceKind = NGSDataSheetPointIdSourceKind.Designation;
		}

		public NGSDataSheetImportOptions(NGSDataSheetImportOptions other) : base()
		{
			this.pointIdSourceKind = NGSDataSheetPointIdSourceKind.Designation;
			this.CloneFrom(other);
		}
		

		static NGSDataSheetImportOptions()
		{
			EqualsBuilder = new EqualsBuilder<NGSDataSheetImportOptions>
						 	().Include(f => f.PointIdSourceKind).Compile();
			HashCodeBuilder = new HashCodeBuilder<NGSDataSheetImportOptions>
						 	().Include(f => f.PointIdSourceKind).Compile();
		}

		#region Properties

		[DataMember(Name = "pisk")]
		private NGSDataSheetPointIdSourceKind pointIdSourceKind;
		public NGSDataSheetPointIdSourceKind PointIdSourceKind
		{
			get { return this.pointIdSourceKind; }
			set
			{
				this.ThrowIfReadOnly();
				this.pointIdSourceKind = value;
			}
		}

		#endregion

		#region Methods

		public bool Equals(NGSDataSheetImportOptions other)
		{
			if (other == null)
			{
				return false;
			}
			if (other.GetType() != this.GetType())
			{
				return false;
			}
			return EqualsBuilder.AreEqual(this, other);
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as NGSDataSheetImportOptions);
		}

		public bool Equals(INGSDataSheetImportOptions other)
		{
			return NGSDataSheetImportOptionsMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{			
			return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
		}

		public NGSDataSheetImportOptions AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public NGSDataSheetImportOptions AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public NGSDataSheetImportOptions CreateWritableClone()
		{
			return new NGSDataSheetImportOptions(this);
		}

		#endregion

	}
}
