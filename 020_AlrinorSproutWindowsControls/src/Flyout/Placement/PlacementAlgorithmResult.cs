/*
 * Holds a computed flyout item position and the offset of its indicator.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Flyout.Placement
{
	public class PlacementAlgorithmResult
	{
		public Point FlyoutItemPlacement { get; set; }

		public Point IndicatorOffset { get; set; }
	}
}
