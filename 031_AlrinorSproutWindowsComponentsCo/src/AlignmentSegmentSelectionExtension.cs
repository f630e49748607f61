/*
 * Selection extension pairing a horizontal and a vertical alignment segment kind. Equality
 * requires both kinds to match, and the hash weights them by 17 and 31 so swapped values rarely
 * collide.
 */
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Geomatics.Infrastructure;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class AlignmentSegmentSelectionExtension
{
	private HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind;

	private VerticalAlignmentSegmentKind verticalAlignmentSegmentKind;

	public HorizontalAlignmentSegmentKind HorizontalAlignmentSegmentKind
	{
		get
		{
			return horizontalAlignmentSegmentKind;
		}
		set
		{
			horizontalAlignmentSegmentKind = value;
		}
	}

	public VerticalAlignmentSegmentKind VerticalAlignmentSegmentKind
	{
		get
		{
			return verticalAlignmentSegmentKind;
		}
		set
		{
			verticalAlignmentSegmentKind = value;
		}
	}

	public override bool Equals(object obj)
	{
		// The horizontal kind is tested together with the type check, so the vertical comparison
		// runs only when the other object is this type and the horizontal kinds already agree.
		if (obj is AlignmentSegmentSelectionExtension alignmentSegmentSelectionExtension && HorizontalAlignmentSegmentKind == alignmentSegmentSelectionExtension.HorizontalAlignmentSegmentKind)
		{
			return VerticalAlignmentSegmentKind == alignmentSegmentSelectionExtension.VerticalAlignmentSegmentKind;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return 0 + 17 * HorizontalAlignmentSegmentKind.GetHashCode() + 31 * VerticalAlignmentSegmentKind.GetHashCode();
	}
}
