/*
 * Selection extension holding a read-only flag and a position difference. Equality needs the same
 * flag and the same position difference instance, and the hash combines both.
 */
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class TimeSeriesPointResultSelectionExtension
{
	/// <summary>
	/// Starts true, so a new instance is read-only until the flag is cleared, unlike
	/// AdjustmentResultSelectionExtension, whose flag starts false.
	/// </summary>
	private bool isReadOnlyMode = true;

	private IPositionDifference positionDifference;

	public bool IsReadOnlyMode
	{
		get
		{
			return isReadOnlyMode;
		}
		set
		{
			isReadOnlyMode = value;
		}
	}

	public IPositionDifference PositionDifference
	{
		get
		{
			return positionDifference;
		}
		set
		{
			positionDifference = value;
		}
	}

	public override bool Equals(object obj)
	{
		TimeSeriesPointResultSelectionExtension timeSeriesPointResultSelectionExtension = obj as TimeSeriesPointResultSelectionExtension;
		if (timeSeriesPointResultSelectionExtension != null && IsReadOnlyMode == timeSeriesPointResultSelectionExtension.IsReadOnlyMode)
		{
			return PositionDifference == timeSeriesPointResultSelectionExtension.PositionDifference;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return 0 + 17 * IsReadOnlyMode.GetHashCode() + 31 * (PositionDifference?.GetHashCode() ?? 0);
	}
}
