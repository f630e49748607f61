/*
 * Zooms the visible time window onto a timeline item or grid entity, and turns mouse input on the
 * control into pan state, row selection and windowing mode. ZoomTo(entity) finds and selects the
 * matching grid item, then hands it to ZoomTo(item), which pads and clamps the item's span. Mouse
 * down records middle-button pan state, applies plain, Shift and Ctrl click selection to the row
 * behind the clicked canvas element, and starts windowing when Shift is held. Mouse enter and
 * leave show or hide the time indicator and windowing visuals.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeListView;
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine {
   public sealed partial class TimelineControl : Control {

	/// <param name="tli">The tli.</param>
	/// <exception cref="ArgumentNullException">tli</exception>
	internal void ZoomTo( [NotNull] ITimelineItem tli )
	{
		if (tli == null) throw new ArgumentNullException(nameof(tli));

		// A collapsed visible window (start equals end) disables zooming entirely.
		if (VisiblePeriodStart.Equals(VisiblePeriodEnd)) return;

		// Each side is padded by 5% of the duration: an item from 10:00 to 10:20 becomes 09:59 to
		// 10:21 before it is clamped to PeriodStart and PeriodEnd.
		var start = tli.StartTime.Subtract(TimeSpan.FromMilliseconds(tli.Duration.TotalMilliseconds * 0.05));
		var end = tli.EndTime.Add(TimeSpan.FromMilliseconds(tli.Duration.TotalMilliseconds * 0.05));
		if (start < PeriodStart) start = PeriodStart;
		if (end > PeriodEnd) end = PeriodEnd;
		// Clamping can leave an empty or inverted span, which is rejected so the visible start
		// stays before the end.
		if (start >= end) return;
		VisiblePeriodStart = start;
		VisiblePeriodEnd = end;
	}

	internal void ZoomTo( [NotNull] IEntity entity )
	{
		// Items are matched to the entity by reference.
		var item = Grid.Items.OfType<Object>().FirstOrDefault(x => x == entity);

		if (item == null) return;

		var tli = (ITimelineItem)(item as ITimelineItem);

		// Selection happens before the type check, so an entity that is not an ITimelineItem is
		// still selected, just not zoomed to.
		Grid.SelectedItem = item;

		if (tli == null) return;

		ZoomTo(tli);
	}

	protected override AutomationPeer OnCreateAutomationPeer()
	{
		return new FrameworkElementAutomationPeer(this);
	}

	protected override void OnMouseDown( MouseButtonEventArgs e )
	{
		base.OnMouseDown(e);

		if (e.ChangedButton == MouseButton.Middle)
		{
			// Only a middle press stores the pan origin and starting visible date; any other
			// button clears the origin so no pan carries over.
			moveByMouseStartPosition = Mouse.GetPosition(this);
			moveByMouseVerticalPostion = moveByMouseStartPosition;
			moveByMouseStartStartVisibleDate = VisiblePeriodStart;
		}
		else
		{
			moveByMouseStartPosition = null;
			moveByMouseVerticalPostion = null;
		}

		if (e.ChangedButton != MouseButton.Left) return;

		// The first visible canvas element under the mouse is mapped to its grid row through a
		// shared DataContext.
		var item = canvas.ChildrenOfType<ContentControl>().Where(x => x.IsVisible).FirstOrDefault(x => x.IsMouseOver);
		if (item != null)
		{
			var row = Grid.ChildrenOfType<TreeListViewRow>().FirstOrDefault(x => x.DataContext == item.DataContext);
			if (row != null)
			{
				if (KeyboardModifiers.HasFlag(ModifierKeys.Shift) && Grid.SelectedItem != null)
				{
					// Rows are ordered by their vertical offset in the grid; the first selected
					// row is the anchor, and each row between anchor and clicked row inclusive is
					// selected while all others are deselected.
					var items = Grid.ChildrenOfType<TreeListViewRow>().ToList().OrderBy(x => x.TranslatePoint(new Point(0d, 0d), Grid).Y);
					var pos = row.TranslatePoint(new Point(0d, 0d), Grid);
					var offset = pos.Y;
					var anchor = items.FirstOrDefault(x => x.IsSelected);
					double? anchorY = anchor?.TranslatePoint(new Point(0d, 0d), Grid).Y;
					if (anchorY.HasValue)
					{
						var min = System.Math.Min(anchorY.Value, offset);
						var max = System.Math.Max(anchorY.Value, offset);
						foreach (var current in items)
						{
							var y = current.TranslatePoint(new Point(0d, 0d), Grid).Y;
							current.IsSelected = y >= min && y <= max;
						}
					}
				}
				else if (KeyboardModifiers.HasFlag(ModifierKeys.Control))
				{
					row.IsSelected = !row.IsSelected;
				}
				else
				{
					var found = false;
					// Copied to an array so that removing entries does not change the collection
					// being iterated; afterwards only the clicked row's item stays selected, added
					// if it was missing.
					var selectedItems = Grid.SelectedItems.ToArray();
					for (var i = 0; i < selectedItems.Length; i++)
					{
						var selectedItem = selectedItems[i];
						if (Equals(selectedItem, row.DataContext))
						{
							found = true;
						}
						else
						{
							Grid.SelectedItems.Remove(selectedItem);
						}
					}

					if (!found)
					{
						Grid.SelectedItems.Add(row.DataContext);
					}
				}
			}
		}

		// Shift starts windowing on any left click, even one that hits no item.
		if (!KeyboardModifiers.HasFlag(ModifierKeys.Shift)) return;

		if (!isInWindowMode)
		{
			StartWindowingMode();
		}
	}

	protected override void OnMouseEnter( MouseEventArgs e )
	{
		base.OnMouseEnter(e);

		// Re-entering without the middle button held drops any pan in progress.
		if (e.MiddleButton != MouseButtonState.Pressed)
		{
			moveByMouseStartPosition = null;
			moveByMouseVerticalPostion = null;
		}

		if (timeIndicatorLine == null || timeIndicatorBox == null) return;

		timeIndicatorLine.Visibility = Visibility.Visible;
		timeIndicatorBox.Visibility = Visibility.Visible;

		if (!isInWindowMode) return;

		// If the left button is still down, the windowing visuals hidden on leave are shown again;
		// otherwise windowing ends.
		if (e.LeftButton == MouseButtonState.Pressed)
		{
			startTimeIndicatorLine.Visibility = Visibility.Visible;
			startTimeIndicatorBox.Visibility = Visibility.Visible;
			windowingRectangle.Visibility = Visibility.Visible;
		}
		else
		{
			StopWindowingMode(false);
		}
	}

	protected override void OnMouseLeave( MouseEventArgs e )
	{
		base.OnMouseLeave(e);

		if (timeIndicatorLine != null && timeIndicatorBox != null)
		{
			// The boxes are hidden rather than collapsed, so they keep their layout space.
			timeIndicatorLine.Visibility = Visibility.Collapsed;
			timeIndicatorBox.Visibility = Visibility.Hidden;
		}

		if (startTimeIndicatorLine != null && startTimeIndicatorBox != null)
		{
			startTimeIndicatorLine.Visibility = Visibility.Collapsed;
			startTimeIndicatorBox.Visibility = Visibility.Hidden;
		}

		if (windowingRectangle != null)
		{
			windowingRectangle.Visibility = Visibility.Collapsed;
		}
	}
   }
}
