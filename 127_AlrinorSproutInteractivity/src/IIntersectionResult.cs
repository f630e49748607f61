/*
 * Describes one ray hit: its distances along and to the ray, plus the intersected object, its
 * reference and its shape.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
	public interface IIntersectionResult
	{
		double DistanceOnRay { get; }

		double DistanceToRay { get; }

		IIntersectable Intersectable { get; }

		IObjectReference Reference { get; }

		IShape Shape { get; }
	}
}
