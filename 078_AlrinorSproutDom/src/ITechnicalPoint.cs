using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(TechnicalPointMetadata))]
	public interface ITechnicalPoint : IPoint3, IPoint2, IShape, IEquatable<IPoint2>, IIntersectable, IEquatable<IPoint3>, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ITechnicalPoint>
	{
		IAbstractPoint AbstractPoint
		{
			get;
			set;
		}

		PointRole PointRole
		{
			get;
			set;
		}

		TechnicalPointFlags PointFlags
		{
			get;
			set;
		}

		DateTime DateTime
		{
			get;
			set;
		}

		IPosition Position
		{
			get;
			set;
		}

		AveragingUsage AveragingUsage
		{
			get;
			set;
		}

		IPointInfo Info
		{
			get;
			set;
		}

		IAdjustedPointResult AdjustedResult
		{
			get;
			set;
		}

		IGNSSProcessingPointResult GNSSProcessingResult
		{
			get;
			set;
		}

		IGNSSPppMeasurementInfo GNSSPppMeasurementInfo
		{
			get;
			set;
		}
	}
}
