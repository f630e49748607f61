/*
 * Brings the canvas children into line with the grid's current rows. Visuals for timeline items,
 * satellite info entries and item borders are looked up by their view model, then reused and
 * repositioned, or created if none exists. Any visual left unclaimed is removed. An expanded
 * interval row also draws its related intervals, which have no row of their own. An expanded item
 * with satellite info gets its satellite entries stacked beneath it, framed by a border. After
 * that, the item and satellite controls are invalidated and the selection is refreshed.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using System.Windows.Media;


   using Telerik.Windows.Controls;
   using Telerik.Windows.Controls.GridView;
   using Telerik.Windows.Controls.TreeListView;

   using Timer = System.Timers.Timer;

   public sealed partial class TimelineControl : Control
   {
      private void RedrawItems()
      {
         // Without the canvas there is nothing to draw on, and without the grid there are no rows
         // to read positions from.
         if (this.canvas == null || this.Grid == null)
         {
            return;
         }

         // An empty or inverted visible period gives no usable horizontal scale, so the current
         // layout is left unchanged.
         if (this.VisiblePeriodEnd <= this.VisiblePeriodStart)
         {
            return;
         }

         // These lookups index the visuals already on the canvas. Reusing a visual removes its
         // entry, so whatever remains at the end is stale. ToDictionary throws if two children
         // share one view model.
         var timeLineItems = this.canvas.Children.OfType<ContentControl>().Where(c => c.Content is IIntervalOrTrackViewModel)
            .ToDictionary(c => (IIntervalOrTrackViewModel) c.Content);

         var satelliteBorders = this.canvas.Children.OfType<Border>().Where(b => b.DataContext is IIntervalOrTrackViewModel)
            .ToDictionary(b => (IIntervalOrTrackViewModel) b.DataContext);

         var satelliteInfoItems = this.canvas.Children.OfType<ContentControl>().Where(c => c.Content is ISatelliteInfoViewModel)
            .ToDictionary(c => (ISatelliteInfoViewModel) c.Content);

         var items = new HashSet<IIntervalOrTrackViewModel>();

         var rows = new Dictionary<ITimelineItem, GridViewRow>();

         // Only rows found in the grid's visual tree are drawn.
         foreach (var row in this.Grid.ChildrenOfType<TreeListViewRow>())
         {
            var item = row.Item as IIntervalOrTrackViewModel;
            if (item == null)
            {
               continue;
            }

            // A row marked expanded that cannot expand is collapsed here, so its item is not
            // treated as expanded further down.
            if (row.IsExpanded && !row.IsExpandable)
            {
               row.IsExpanded = false;
            }

            items.Add(item);
            rows.Add(item, row);

            // Related intervals are mapped to a null row. The HashSet check skips an interval that
            // was already added, which keeps rows.Add from meeting a duplicate key.
            if (row.IsExpanded && item is IIntervalViewModel)
            {
               foreach (var relatedInterval in item.GetRelatedIntervals())
               {
                  if (items.Add(relatedInterval))
                  {
                     rows.Add(relatedInterval, null);
                  }
               }
            }
         }

         foreach (var item in items)
         {
            // Taking the visual out of the lookup marks it as kept.
            if (timeLineItems.TryGetValue(item, out var itemDisplay))
            {
               timeLineItems.Remove(item);
            }
            else
            {
               itemDisplay = new ContentControl { Content = item, DataContext = item };
               RadToolTipService.SetToolTipContentTemplate(itemDisplay, this.ItemTooltipDataTemplate);
               RadToolTipService.SetToolTipContent(itemDisplay, item);
               RadToolTipService.SetPlacement(itemDisplay, PlacementMode.MousePoint);
               RadToolTipService.SetHorizontalOffset(itemDisplay, -15d);
               RadToolTipService.SetVerticalOffset(itemDisplay, -70d);
               Panel.SetZIndex(itemDisplay, 2);
               this.canvas.Children.Add(itemDisplay);
            }

            this.SetHorizontalPositionForItem(itemDisplay, item);
            // For related intervals the row is null, and it is passed through unchanged.
            this.SetVerticalPositionForItem(itemDisplay, rows[item]);
            // A null row yields false, so related intervals are never marked expanded.
            item.IsExpanded = rows[item]?.IsExpanded == true;

            // Visuals no wider than IconizeWidth switch to the icon template and are widened to
            // it. For example, an 8-wide item with IconizeWidth 20 is shown 20 wide.
            if (itemDisplay.Width <= this.IconizeWidth)
            {
               itemDisplay.ContentTemplate = this.IconizedItemTemplate;
               itemDisplay.Width = this.IconizeWidth;
            }
            else
            {
               itemDisplay.ContentTemplate = this.ItemTemplate;
            }

            if (!item.IsExpanded || item.SatelliteInfo == null)
            {
               continue;
            }

            // The bottom starts at the item's top and grows to the lowest satellite edge, which
            // gives the border's extent.
            var bottom = Canvas.GetTop(itemDisplay);

            for (var j = 0; j < item.SatelliteInfo.Length; j++)
            {
               var satelliteInfo = item.SatelliteInfo[j];

               if (satelliteInfoItems.TryGetValue(satelliteInfo, out var satelliteDisplay))
               {
                  satelliteInfoItems.Remove(satelliteInfo);
               }
               else
               {
                  satelliteDisplay = new ContentControl { Content = satelliteInfo, DataContext = satelliteInfo };
                  satelliteDisplay.ContentTemplate = this.SatelliteDataTemplate;
                  Panel.SetZIndex(satelliteDisplay, 2);
                  this.canvas.Children.Add(satelliteDisplay);
               }

               this.SetHorizontalPositionForItem(satelliteDisplay, satelliteInfo);
               // The index j places each satellite entry at its own slot under the item.
               this.SetVerticalPositionForItem(satelliteDisplay, rows[item], item, j);
               // Measuring without limits fills DesiredSize even for a control added just now,
               // before any layout pass.
               satelliteDisplay.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
               bottom = Math.Max(bottom, Canvas.GetTop(satelliteDisplay) + satelliteDisplay.DesiredSize.Height);
            }

            if (satelliteBorders.TryGetValue(item, out var border))
            {
               satelliteBorders.Remove(item);
            }
            else
            {
               border = new Border { DataContext = item, SnapsToDevicePixels = true };
               Panel.SetZIndex(border, -2);
               this.canvas.Children.Add(border);
            }

            var top = Canvas.GetTop(itemDisplay);
            var left = Canvas.GetLeft(itemDisplay);

            // The border sits one unit outside the item on every side. With a top of 40 and a
            // bottom of 100, it is placed at 39 with a height of 62.
            Canvas.SetTop(border, top - 1d);
            Canvas.SetLeft(border, left - 1d);
            border.Height = bottom - top + 2d;
            border.Width = itemDisplay.ActualWidth + 2d;
            border.BorderThickness = new Thickness(1d);
            border.BorderBrush = this.HeaderBorderBrush;
            border.Background = Brushes.Transparent;
         }

         // Visuals that no current item or satellite entry claimed are removed.
         foreach (var itemDisplay in timeLineItems.Values)
         {
            this.canvas.Children.Remove(itemDisplay);
         }

         foreach (var satelliteDisplay in satelliteInfoItems.Values)
         {
            this.canvas.Children.Remove(satelliteDisplay);
         }

         foreach (var border in satelliteBorders.Values)
         {
            this.canvas.Children.Remove(border);
         }

         // Each item and satellite control is redrawn against the updated positions.
         foreach (var itemControl in this.canvas.ChildrenOfType<TimeLineItemControl>())
         {
            itemControl.InvalidateVisual();
         }

         foreach (var satelliteControl in this.canvas.ChildrenOfType<TimelineSatelliteDataControl>())
         {
            satelliteControl.InvalidateVisual();
         }

         this.UpdateSelection();
      }
   }
}
