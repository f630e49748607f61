/*
 * Selection-extension value object holding a source and a target point identifier. Two instances
 * are equal when both identifiers match as strings, and the hash combines both, so equal instances
 * hash alike.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class AdjustedMeasurementResultSelectionExtension
{
	private string sourcePointId;

	private string targetPointId;

	public string SourcePointId
	{
		get
		{
			return sourcePointId;
		}
		set
		{
			sourcePointId = value;
		}
	}

	public string TargetPointId
	{
		get
		{
			return targetPointId;
		}
		set
		{
			targetPointId = value;
		}
	}

	public override bool Equals(object obj)
	{
		if (obj is AdjustedMeasurementResultSelectionExtension adjustedMeasurementResultSelectionExtension)
		{
			return SourcePointId == adjustedMeasurementResultSelectionExtension.SourcePointId && TargetPointId == adjustedMeasurementResultSelectionExtension.TargetPointId;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Null identifiers contribute 0, so an instance with both identifiers unset hashes to 0
		// and equals any other instance with both unset.
		return 0 + 17 * (SourcePointId?.GetHashCode() ?? 0) + 31 * (TargetPointId?.GetHashCode() ?? 0);
	}
}
