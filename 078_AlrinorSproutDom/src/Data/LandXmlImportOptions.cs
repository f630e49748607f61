using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using DateTime = System.DateTime;

namespace Alrinor.Sprout.Dom.Data
{
	
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LandXmlImportOptionsMetadata))]
	public sealed class LandXmlImportOptions : DomainObject, ILandXmlImportOptions, IEquatable<LandXmlImportOptions>
	{
		
		public LandXmlImportOptions()
		{
			startDateTime = DateTime.MinValue;
			endDateTime = DateTime.MinValue;
		}
		
		public LandXmlImportOptions(LandXmlImportOptions other)
		{
			startDateTime = DateTime.MinValue;
			endDateTime = DateTime.MinValue;
			CloneFrom(other);
		}
		
		[DataMember(Name = "dfk")]
		private DataFilterKind dataFilterKind;
		
		public DataFilterKind DataFilterKind
		{
			get { return dataFilterKind; }
			set
			{
				ThrowIfReadOnly();
				dataFilterKind = value;
			}
		}
		
		[DataMember(Name = "sdt")]
		private DateTime startDateTime;
		
		public DateTime StartDateTime
		{
			get { return startDateTime; }
			set
			{
				ThrowIfReadOnly();
				startDateTime = value;
			}
		}
		
		[DataMember(Name = "edt")]
		private DateTime endDateTime;
		
		public DateTime EndDateTime
		{
			get { return endDateTime; }
			set
			{
				ThrowIfReadOnly();
				endDateTime = value;
			}
		}
		
		private static EqualsBuilder<LandXmlImportOptions> EqualsBuilder = 
			new EqualsBuilder<LandXmlImportOptions>()
			.Include(o => o.DataFilterKind)
			.Include(o => o.StartDateTime)
			.Include(o => o.EndDateTime)
			.Compile();
		
		private static HashCodeBuilder<LandXmlImportOptions> HashCodeBuilder = 
			new HashCodeBuilder<LandXmlImportOptions>()
			.Include(o => o.DataFilterKind)
			.Include(o => o.StartDateTime)
			.Include(o => o.EndDateTime)
			.Compile();
		
		public bool Equals(LandXmlImportOptions other)
		{
			if (other != null)
			{
				if (other.GetType() == this.GetType())
				{
					return EqualsBuilder.AreEqual(this, other);
				}
			}
			
			return false;
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as LandXmlImportOptions);
		}
		
		public bool Equals(ILandXmlImportOptions other)
		{
			return LandXmlImportOptionsMetadata.AreEqual(this, other);
		}
		
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}
		
		public LandXmlImportOptions AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		
		public LandXmlImportOptions AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public LandXmlImportOptions CreateWritableClone()
		{
			return new LandXmlImportOptions(this);
		}

	}
	
}
