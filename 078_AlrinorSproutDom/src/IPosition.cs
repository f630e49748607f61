using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(PositionMetadata))]
	public interface IPosition : IPoint3, IPoint2, IShape, IEquatable<IPoint2>, IIntersectable, IEquatable<IPoint3>, IMetadataProvider, IEquatable<IPosition>
	{
		double X
		{
			get;
			set;
		}

		double Y
		{
			get;
			set;
		}

		double Z
		{
			get;
			set;
		}

		DimensionKind Dimension
		{
			get;
			set;
		}

		double Undulation
		{
			get;
			set;
		}

		IQuality Quality
		{
			get;
			set;
		}

		ICoordinateReferenceSystem CRS
		{
			get;
			set;
		}
	}
}
