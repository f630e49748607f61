/*
 * Intersection result for a scan point, carrying the point and a reference to the scan.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
	public interface IScanPointIntersectionResult : IIntersectionResult
	{
		IPoint3 Point { get; }

		IObjectReference Scan { get; }
	}
}
