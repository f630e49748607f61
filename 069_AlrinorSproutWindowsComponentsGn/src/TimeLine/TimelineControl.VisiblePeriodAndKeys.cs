/*
 * Keeps the timeline's visible period ordered and handles keyboard shortcuts. The start and end
 * handlers reject a value that would invert the period by restoring the old one. Otherwise they
 * cache a copy adjusted to the format's time system and refresh the range and items.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Math.Units;

    public sealed partial class TimelineControl : Control
    {
        private void OnVisiblePeriodEndChanged(DependencyPropertyChangedEventArgs e)
        {
            if ((DateTime)e.NewValue < VisiblePeriodStart)
            {
                // Reverting rejects an inverted period: with start 10:00, a new end of 09:00 keeps
                // the previous end.
                VisiblePeriodEnd = (DateTime)e.OldValue;
                return;
            }

            // Without a format, the raw end is cached unchanged.
            VisiblePeriodEndWithAppliedTimeSystem = dateTimeFormat != null ? VisiblePeriodEnd.ApplyTimeSystem(dateTimeFormat.TimeSystemKind) : VisiblePeriodEnd;

            UpdateRangeAndItems();
        }

        private void OnVisiblePeriodStartChanged(DependencyPropertyChangedEventArgs e)
        {
            if ((DateTime)e.NewValue > VisiblePeriodEnd)
            {
                VisiblePeriodStart = (DateTime)e.OldValue;
                return;
            }

            VisiblePeriodStartWithAppliedTimeSystem = dateTimeFormat != null ? VisiblePeriodStart.ApplyTimeSystem(dateTimeFormat.TimeSystemKind) : VisiblePeriodStart;

            UpdateRangeAndItems();
        }

        private void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsMouseOver)
            {
                return;
            }

            if ((Grid != null) && (e.Key == Key.A) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control))
            {
                Grid.SelectAll();
                e.Handled = true;
            }

            // Escape clears the selection but leaves the event unhandled.
            if ((Grid != null) && (e.Key == Key.Escape))
            {
                Grid.SelectedItems.Clear();
            }

            // Reached for every key while the mouse is over the control, even after Ctrl+A.
            OnKeyDown(e);
        }

        private void OpenSatelliteView(object obj)
        {
            // An argument that is not an IIntervalOrTrackViewModel is passed as null.
            var view = GetTimeLineControl(obj as IIntervalOrTrackViewModel);
            if (view == null)
            {
                return;
            }

            view.OpenSatelliteView();
        }
    }
}
