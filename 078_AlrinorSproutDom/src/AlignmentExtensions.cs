/*
 * Extension methods on IAlignment: one maps a distance along the alignment through its station
 * equations, and the others test bits of AlignmentFlags. Each method throws ArgumentNullException
 * when the alignment is null. The StringLine bit splits the flag tests: IsAlignment and
 * IsStringLine are exact opposites, the two derived-by-cross-section and side-slope tests need it
 * set, and IsDerivedByStringLine needs it clear.
 */
using System;
using Alrinor.Sprout.Dom.Infrastructure;
namespace Alrinor.Sprout.Dom;

/// <summary>
/// Provides extension methods for <see cref="IAlignment"/>.
/// <para>See also the documentation for the <see cref="AlignmentFlags"/> to understand the different IAlignment types.</para>
/// </summary>
public static class AlignmentExtensions {
	/// <summary>
	/// Walks the equations in list order, shifting the distance by each one it reaches
	/// (DistanceAhead minus Distance), and returns at the first one not reached. Example: one
	/// equation with Distance 100 and DistanceAhead 150 gives 170 for 120 and 90 for 90.
	/// </summary>
	public static double AdjustedDistanceAlong(this IAlignment alignment, double distanceAlong) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		var stationEquations = alignment.StationEquations;
		if (stationEquations == null || stationEquations.Count <= 0)
		{
			return distanceAlong;
		}
		double adjustedDistance = distanceAlong;
		for (int index = 0; index < alignment.StationEquations.Count; index++)
		{
			IStationEquation current = alignment.StationEquations[index];
			IStationEquation previous = index > 0 ? alignment.StationEquations[index - 1] : null;
			double? previousDistanceAhead = previous != null ? previous.DistanceAhead : (double?)null;
			// A lifted comparison with a null left side is false, so the first equation always
			// takes the else branch; later ones come here when the previous DistanceAhead lies
			// past the current Distance.
			if (previousDistanceAhead > current.Distance)
			{
				if (!(adjustedDistance > previous.DistanceAhead))
				{
					return adjustedDistance;
				}
				double overshoot = adjustedDistance - previous.DistanceAhead;
				double overlap = previous.DistanceAhead - current.Distance;
				// Inside the overlap the distance is mirrored back below the previous
				// DistanceAhead.
				if (overshoot < overlap)
				{
					adjustedDistance = previous.DistanceAhead - overshoot;
					if (adjustedDistance > current.Distance)
					{
						return adjustedDistance;
					}
					continue;
				}
				adjustedDistance = adjustedDistance - previous.DistanceAhead - overlap + current.DistanceAhead;
			}
			else
			{
				if (!(adjustedDistance >= current.Distance))
				{
					return adjustedDistance;
				}
				adjustedDistance = adjustedDistance - current.Distance + current.DistanceAhead;
			}
		}
		return adjustedDistance;
	}

	public static bool IsAlignment(this IAlignment alignment) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		return (alignment.AlignmentFlags & AlignmentFlags.StringLine) == 0;
	}

	public static bool IsDerivedByCrossSections(this IAlignment alignment) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		return (alignment.AlignmentFlags & (AlignmentFlags.StringLine | AlignmentFlags.DerivedByCrossSections)) == (AlignmentFlags.StringLine | AlignmentFlags.DerivedByCrossSections);
	}

	public static bool IsDerivedBySideSlope(this IAlignment alignment) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		return (alignment.AlignmentFlags & (AlignmentFlags.StringLine | AlignmentFlags.DerivedBySideSlope)) == (AlignmentFlags.StringLine | AlignmentFlags.DerivedBySideSlope);
	}

	public static bool IsDerivedByStringLine(this IAlignment alignment) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		return (alignment.AlignmentFlags & (AlignmentFlags.StringLine | AlignmentFlags.DerivedByStringLine)) == AlignmentFlags.DerivedByStringLine;
	}

	public static bool IsStringLine(this IAlignment alignment) {
		if (alignment == null)
		{
			throw new ArgumentNullException("alignment");
		}
		return (alignment.AlignmentFlags & AlignmentFlags.StringLine) != 0;
	}
}
