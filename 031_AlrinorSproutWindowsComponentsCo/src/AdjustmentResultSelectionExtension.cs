/*
 * Selection extension carrying one read-only flag, compared by value; the flag starts false.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class AdjustmentResultSelectionExtension
{
	private bool isReadOnlyMode;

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

	public override bool Equals(object obj)
	{
		if (obj is AdjustmentResultSelectionExtension adjustmentResultSelectionExtension)
		{
			return IsReadOnlyMode == adjustmentResultSelectionExtension.IsReadOnlyMode;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// A Boolean hashes as 1 for true and 0 for false, so this yields either 17 or 0.
		return 0 + 17 * IsReadOnlyMode.GetHashCode();
	}
}
