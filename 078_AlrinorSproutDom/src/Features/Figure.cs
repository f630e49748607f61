using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Features
{
	[Serializable]
	[MetadataType(typeof(FigureMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class Figure : FeatureEntity, IFigure, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<IFigure>, IEquatable<Figure>
	{
		private static EqualsBuilder<Figure> EqualsBuilder;

		private static HashCodeBuilder<Figure> HashCodeBuilder;

		public Figure()
        {
		}

		public Figure(Figure other)
        {
			CloneFrom(other);
		}

		public bool Equals(Figure other)
        {
			if (!base.Equals((FeatureEntity)other))
			{
				return false;
			}
			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
        {
			return Equals(obj as Figure);
		}

		public bool Equals(IFigure other)
        {
			return FigureMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
        {
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public Figure AsReadOnly()
        {
			MakeReadOnly();
			return this;
		}

		public Figure AsConstant()
        {
			MakeConstant();
			return this;
		}

		public Figure CreateWritableClone()
        {
			return new Figure(this);
		}

		static Figure()
		{
			EqualsBuilder = new EqualsBuilder<Figure>().Compile();
			HashCodeBuilder = new HashCodeBuilder<Figure>().Compile();
		}
	}
}
