/*
 * Placement strategy for showing a flyout left of its target; Setup keeps no state and both fit
 * checks always report true.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Flyout.Placement
{
	public class LeftPlacement : BasePlacement
	{
		public override void Setup(Flyout flyout, FlyoutItem flyoutItem, FrameworkElement placementTarget, FrameworkElement hostElement, Point pointOfTarget)
		{
		}

		public override bool IsFitsWidth()
		{
			return true;
		}

		public override bool IsFitsHeight()
		{
			return true;
		}

		/// <summary>
		/// Returns null, so callers get no item position or indicator offset.
		/// </summary>
		public override PlacementAlgorithmResult CalculatePlacement()
		{
			return null;
		}
	}
}
