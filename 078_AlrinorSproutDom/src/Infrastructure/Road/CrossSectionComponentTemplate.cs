#region Using

using Alrinor.Sprout.Dom.Infrastructure.Road;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
	[System.Serializable]
	[MetadataType(typeof( CrossSectionComponentTemplateMetadata ))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class CrossSectionComponentTemplate : Alrinor.Sprout.Model.DomainObject, ICrossSectionComponentTemplate, System.IEquatable<ICrossSectionComponentTemplate>, System.IEquatable<CrossSectionComponentTemplate>
	{
		[DataMember(Name = "x")]
		private string xid;

		public string Id
		{
			get { return xid; }
			private set { xid = value; }
		}

		public static CrossSectionComponentTemplate CloneFromWithNewId(CrossSectionComponentTemplate other)
		{
			CrossSectionComponentTemplate template = new CrossSectionComponentTemplate(other);
			template.CreateNewId();
			return template;
		}

		internal void CreateNewId()
		{
			xid = FastConvert.ToString(System.Guid.NewGuid());
		}

		private static EqualsBuilder<CrossSectionComponentTemplate> EqualsBuilder;
		private static HashCodeBuilder<CrossSectionComponentTemplate> HashCodeBuilder;

		// default constructor
		public CrossSectionComponentTemplate()
		{
			xid = FastConvert.ToString(System.Guid.NewGuid());
			this.verticalOrigin = double.NaN;
			this.points = new List<ICrossSectionConstructionPoint>();
		}

		[DataMember(Name = "n")]
		private string name;

		public string Name
		{
			get { return name; }
			set
			{
				base.ThrowIfReadOnly();
				name = value;
			}
		}

		[DataMember(Name = "d")]
		private string description;

		public string Description
		{
			get { return description; }
			set
			{
				this.ThrowIfReadOnly();
				description = value;
			}
		}

		[DataMember(Name = "m")]
		private string material;

		public string Material
		{
			get { return material; }
			set
			{
				this.ThrowIfReadOnly();
				material = value;
			}
		}

		[DataMember(Name = "vo")]
		private double verticalOrigin;

		public double VerticalOrigin
		{
			get { return verticalOrigin; }
			set
			{
				base.ThrowIfReadOnly();
				verticalOrigin = value;
			}
		}

		[DataMember(Name = "P")]
		private List<ICrossSectionConstructionPoint> points;

		public List<ICrossSectionConstructionPoint> Points
		{
			get { return points; }
			private set
			{
				this.ThrowIfReadOnly();
				points = value;
			}
		}

		static CrossSectionComponentTemplate()
		{
			EqualsBuilder = new EqualsBuilder<CrossSectionComponentTemplate>()
				.Include(c => c.Name)
				.Include(c => c.Description)
				.Include(c => c.Material)
				.Include(c => c.VerticalOrigin)
				.Include(c => c.Points)
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<CrossSectionComponentTemplate>()
				.Include(c => c.Name)
				.Include(c => c.Description)
				.Include(c => c.Material)
				.Include(c => c.VerticalOrigin)
				.Include(c => c.Points)
				.Compile();
		}


		public bool Equals(CrossSectionComponentTemplate other)
		{
			if( other == null )
			{
				return false;
			}
			else if( other.GetType() == this.GetType() )
			{
				return EqualsBuilder.AreEqual(this, other);
			}
			else
			{
				return false;
			}
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as CrossSectionComponentTemplate);
		}

		public bool Equals(ICrossSectionComponentTemplate other)
		{
			return CrossSectionComponentTemplateMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		public CrossSectionComponentTemplate AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public CrossSectionComponentTemplate AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public CrossSectionComponentTemplate(CrossSectionComponentTemplate other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		public CrossSectionComponentTemplate CreateWritableClone()
		{
			return new CrossSectionComponentTemplate(this);
		}
	}
}
