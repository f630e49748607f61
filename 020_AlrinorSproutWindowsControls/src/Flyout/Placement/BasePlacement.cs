using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Flyout.Placement
{
	/// <summary>
	/// Base of the placement algorithms that put the flyout on one side of its target.
	/// </summary>
	public abstract class BasePlacement : IPlacementAlgorithm
	{
		public abstract PlacementAlgorithmResult CalculatePlacement();

		public abstract bool IsFitsHeight();

		public abstract bool IsFitsWidth();

		/// <summary>
		/// The base holds nothing to release; a side that keeps references clears them here.
		/// </summary>
		public virtual void Release()
		{
		}

		public abstract void Setup(Flyout flyout, FlyoutItem flyoutItem, FrameworkElement placementTarget, FrameworkElement hostElement, Point pointOfTarget);
	}
}
