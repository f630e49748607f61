using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Contracts.Analysis
{
	// Token: 0x02000018 RID: 24
	public interface ITimeSeriesCalculation
	{
		// Token: 0x060000C2 RID: 194
		bool TryCalculate(ITransformationSetProvider transformationSetProvider, ITechnicalPoint reference, IList<ITechnicalPoint> technicalPoints, ICoordinateReferenceSystem coordinateReferenceSystem, out ITimeSeriesPointResult timeSeriesPointResult, out ITimeSeriesPointKernelResult timeSeriesPointKernelResult);
	}
}
