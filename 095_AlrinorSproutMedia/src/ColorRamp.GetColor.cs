namespace Alrinor.Sprout.Media;

using System.Collections.Generic;

public sealed partial class ColorRamp
{
	/// <summary>
	/// <c>GetColor</c>
	/// Computes the color for a value that is already in ramp units (value scale 1, offset 0).
	/// </summary>
	public static Color GetColor (IReadOnlyList <ColorRampItem>colorRamp, double colorRampScale, double colorRampOffset,
		ColorDistributionKind distributionKind, double value) =>
		GetColor (colorRamp, colorRampScale, colorRampOffset, distributionKind, value, 1, 0);
}
