using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(PositionDifferenceMetadata))]
	public interface IPositionDifference : IMetadataProvider, IEquatable<IPositionDifference>
	{
		double DX
		{
			get;
			set;
		}

		double DY
		{
			get;
			set;
		}

		double DZ
		{
			get;
			set;
		}

		double Azimuth
		{
			get;
			set;
		}

		double VerticalAngle
		{
			get;
			set;
		}

		double SlopeDistance
		{
			get;
			set;
		}

		double HorizontalDistance
		{
			get;
			set;
		}

		double HeightDifference
		{
			get;
			set;
		}

		DimensionKind DimensionDifference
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
