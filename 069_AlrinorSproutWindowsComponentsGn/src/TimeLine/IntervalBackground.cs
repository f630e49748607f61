/*
 * Paints the background of one timeline row for an interval or track view model. It first fills
 * the whole element with the brush from GetBrush. It then draws track-level windows as full-height
 * bands and per-satellite exclusion windows as bands inset from the top and bottom. Each window is
 * filtered to those overlapping the interval, clipped to the interval's start and end, and placed
 * horizontally by its share of the interval's duration times ActualWidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	/// <summary>
	/// Special background definition for an <see cref="IIntervalOrTrackViewModel"/>.
	/// </summary>
	/// <remarks>
	/// This is used to display rejections and exclusions within one timeline row.
	/// </remarks>
	public sealed class IntervalBackground : FrameworkElement
	{
		/// <summary>
		/// Draws the Rejection and Exclision bands for an interval or track.
		/// </summary>
		/// <param name="drawingContext">The drawing Context</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			var intervalOrTrack = DataContext as IIntervalOrTrackViewModel;
			if (intervalOrTrack != null)
			{
				double x, w;
				var brush = (Brush)intervalOrTrack.GetBrush();
				drawingContext.DrawRectangle(brush, new Pen(), new Rect(new Size(ActualWidth, ActualHeight)));
				// The interval duration in milliseconds is the denominator for every x and width
				// computed below.
				TimeSpan span = intervalOrTrack.EndTime - intervalOrTrack.StartTime;
				var length = span.TotalMilliseconds;
				var exclusionWindows = ((ITimelineWindowItem)intervalOrTrack.Track).ExclusionWindows;
				IEnumerable<TimeWindow> rejectionWindows = null;
				// The comparisons are inclusive, so a window that only touches the interval at one
				// endpoint is still kept and drawn with zero width.
				if (exclusionWindows != null)
					rejectionWindows = exclusionWindows.Where(window => window.EndTime >= intervalOrTrack.StartTime && window.StartTime <= intervalOrTrack.EndTime);
				//Draw Rejections
				if (rejectionWindows != null)
				{
					foreach (var rejection in rejectionWindows)
					{
						DateTime start, end;
						// Clipping keeps each band inside the element even when the window starts
						// before or ends after the interval.
						if (rejection.StartTime < intervalOrTrack.StartTime)
							start = intervalOrTrack.StartTime;
						else
							start = rejection.StartTime;
						if (rejection.EndTime > intervalOrTrack.EndTime)
							end = intervalOrTrack.EndTime;
						else
							end = rejection.EndTime;
						// Example: for an interval from 10:00 to 11:00 (3,600,000 ms) with
						// ActualWidth 360 and a window from 10:15 to 10:30, x = 900,000 /
						// 3,600,000 × 360 = 90 and w = 90.
						span = start - intervalOrTrack.StartTime;
						x = span.TotalMilliseconds / length * ActualWidth;
						span = end - start;
						w = span.TotalMilliseconds / length * ActualWidth;
						drawingContext.DrawRectangle(TimelineBrushes.ExclusionWindowBrush, new Pen(), new Rect(new Point(x, 0), new Size(w, ActualHeight)));
					}
				}
				// Collecting into a set means a window that several satellites report as equal is
				// drawn only once.
				var sateliteExclusionWindows = new HashSet<TimeWindow>();
				foreach (GNSSSatelliteId satellite in ((ITrackViewModel)intervalOrTrack.Track).SatellitesWithExclusions)
				{
					var windows = ((ITrackViewModel)intervalOrTrack.Track).GetSatelliteExclusions(satellite);
					IEnumerable<TimeWindow> satelliteWindows = null;
					if (windows != null)
						satelliteWindows = windows.Where(window => window.EndTime >= intervalOrTrack.StartTime && window.StartTime <= intervalOrTrack.EndTime);
					if (satelliteWindows != null)
						sateliteExclusionWindows.AddRange(satelliteWindows);
				}
				//Draw Exclusions
				foreach (var exclusion in sateliteExclusionWindows)
				{
					DateTime start, end;
					if (exclusion.StartTime < intervalOrTrack.StartTime)
						start = intervalOrTrack.StartTime;
					else
						start = exclusion.StartTime;
					if (exclusion.EndTime > intervalOrTrack.EndTime)
						end = intervalOrTrack.EndTime;
					else
						end = exclusion.EndTime;
					span = start - intervalOrTrack.StartTime;
					x = span.TotalMilliseconds / length * ActualWidth;
					span = end - start;
					w = span.TotalMilliseconds / length * ActualWidth;
					// The 3-unit inset at the top and bottom sets satellite exclusions apart from
					// the full-height track-level bands.
					drawingContext.DrawRectangle(TimelineBrushes.ExclusionWindowBrush, new Pen(), new Rect(new Point(x, 3), new Size(w, ActualHeight - 6)));
				}
			}
			else
			{
				base.OnRender(drawingContext);
			}
		}
	}
}
