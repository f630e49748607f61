/*
 * Backs a dialog for editing one inclusion or exclusion window on a timeline item. The constructor
 * clamps the incoming window to the item's own start and end, copies the item's times, and
 * switches on validation. The WindowStartTime and WindowEndTime setters snap input to the exact
 * item bounds and raise change notifications. The rules from GetValidationRules keep each window
 * edge between the other edge and the item bounds. OnOk writes the edit back to the item as
 * exclusion changes and closes the screen, and OnCancel closes it without changes.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    public sealed class EditTimeWindowViewModel : ValidatingScreen,IValidationRuleProvider
    {
        private readonly GNSSSettings gnssSettings;

        private readonly ITimelineWindowItem timelineWindowItem;

        private readonly ValidationContext validationContext;

        private readonly TimeWindow window;

        private DateTime? windowEndTime;

        private DateTime? windowStartTime;

        public EditTimeWindowViewModel(
          ITimelineWindowItem timelineWindowItem,
          TimeWindow window,
          GNSSSettings gnssSettings,
          TimeWindowKind timeWindowKind)
        {
            this.timelineWindowItem = timelineWindowItem;
            // Builds a new clamped window rather than editing the caller's. For example, a
            // 10:00–12:00 window on an item spanning 10:30–11:30 becomes 10:30–11:30, so OnOk
            // later removes or re-adds only the part that lies inside the item.
            this.window = EditTimeWindowViewModel.EnsureTimeWindowMatchStartEndTime(window, timelineWindowItem.StartTime, timelineWindowItem.EndTime);
            this.DisplayName = timeWindowKind == TimeWindowKind.Exclusion ? Resources.EditExcludeWindow : Resources.EditIncludeWindow;
            this.Duration = timelineWindowItem.Duration;
            this.EndTime = timelineWindowItem.EndTime;
            this.PointId = timelineWindowItem.Name;
            this.StartTime = timelineWindowItem.StartTime;
            this.gnssSettings = gnssSettings;
            this.windowEndTime = this.window.EndTime;
            this.windowStartTime = this.window.StartTime;
            // The context comes from the ValidatingScreen base through the aggregator interface,
            // and it must be enabled before the rules below report anything.
            this.validationContext = ((IValidationAggregator)this).ValidationContext;
            this.validationContext.EnableValidation();
            this.TimeWindowType = timeWindowKind;
            this.Satellite = Resources.EditTimeWindow_All;
            // Only items that expose satellite info replace the "All" label with their satellite
            // Id.
            ISatelliteInfoViewModel satelliteInfo = timelineWindowItem as ISatelliteInfoViewModel;
            if (satelliteInfo == null)
                return;
            this.Satellite = satelliteInfo.Id.ToString();
        }

        public bool CanOnCancel => true;

        public bool CanOnOk => true;

        public DateTimeFormat DateTimeFormat => this.gnssSettings?.DateTimeFormat ?? DateTimeFormat.Default;

        public TimeSpan Duration { get; }

        public string EditTimeWindowsGroupHeader => this.TimeWindowType == TimeWindowKind.Exclusion ? Resources.ExclusionWindow : Resources.InclusionWindow;

        public DateTime EndTime { get; }

        public string PointId { get; }

        public TimeSpan RoundedDuration
        {
            get
            {
                // TimeSpan.MinValue marks an unknown span when either item bound was never set.
                return this.StartTime == DateTime.MinValue || this.EndTime == DateTime.MinValue ? TimeSpan.MinValue : this.EndTime - this.StartTime;
            }
        }

        public DateTime RoundedEndTime => DateTimeFormatter.Default.Round(this.EndTime, this.gnssSettings.DateTimeFormat);

        public DateTime RoundedStartTime => DateTimeFormatter.Default.Round(this.StartTime, this.gnssSettings.DateTimeFormat);

        public string Satellite { get; }

        public DateTime StartTime { get; }

        public TimeSpanFormat TimeSpanFormat => this.gnssSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;

        public TimeWindowKind TimeWindowType { get; }

        public TimeSpan WindowDuration
        {
            get
            {
                DateTime? windowStartTime = this.WindowStartTime;
                if (!windowStartTime.HasValue)
                    return TimeSpan.MinValue;
                DateTime? windowEndTime = this.WindowEndTime;
                if (!windowEndTime.HasValue)
                    return TimeSpan.MinValue;
                // Both getters return rounded edges, so this span is the difference between the
                // times shown on screen.
                return this.WindowEndTime.Value - this.WindowStartTime.Value;
            }
        }

        public DateTime? WindowEndTime
        {
            get
            {
                // A null edge is passed through unrounded.
                if (!this.windowEndTime.HasValue)
                    return this.windowEndTime;
                return DateTimeFormatter.Default.Round(this.windowEndTime.Value, this.gnssSettings.DateTimeFormat);
            }
            set
            {
                DateTime? nullable = value;
                // If the entered time displays the same as the item's EndTime, the exact EndTime
                // is stored instead. For example, with EndTime 11:30:00.4 and a format showing
                // whole seconds, an input of 11:30:00 becomes 11:30:00.4. This stops
                // CheckWindowEndTime from failing on hidden fractions, and it lets OnOk see an
                // untouched edge as equal.
                if (nullable.HasValue && DateTimeFormatter.Default.Round(nullable.Value, this.gnssSettings.DateTimeFormat) == DateTimeFormatter.Default.Round(this.EndTime, this.gnssSettings.DateTimeFormat))
                    nullable = new DateTime?(this.EndTime);
                DateTime? nullable1 = this.windowEndTime;
                DateTime? nullable2 = nullable;
                // Lifted equality check: two nulls, or two equal values, count as no change and
                // raise no notification.
                if (nullable1.HasValue == nullable2.HasValue && (!nullable1.HasValue || nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault()))
                    return;
                this.windowEndTime = nullable;
                this.NotifyOfPropertyChange("WindowEndTime");
                // WindowDuration depends on this edge, so bound views are told to re-read it as
                // well.
                this.NotifyOfPropertyChange("WindowDuration");
            }
        }

        public DateTime? WindowStartTime
        {
            get
            {
                if (!this.windowStartTime.HasValue)
                    return this.windowStartTime;
                return DateTimeFormatter.Default.Round(this.windowStartTime.Value, this.gnssSettings.DateTimeFormat);
            }
            set
            {
                DateTime? nullable = value;
                // Same snapping as WindowEndTime, against the item's StartTime.
                if (nullable.HasValue && DateTimeFormatter.Default.Round(nullable.Value, this.gnssSettings.DateTimeFormat) == DateTimeFormatter.Default.Round(this.StartTime, this.gnssSettings.DateTimeFormat))
                    nullable = new DateTime?(this.StartTime);
                DateTime? nullable1 = this.windowStartTime;
                DateTime? nullable2 = nullable;
                if (nullable1.HasValue == nullable2.HasValue && (!nullable1.HasValue || nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault()))
                    return;
                this.windowStartTime = nullable;
                this.NotifyOfPropertyChange("WindowStartTime");
                this.NotifyOfPropertyChange("WindowDuration");
            }
        }

        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Each rule is tied to its property, so an error message is attached to that
            // property's field.
            yield return ValidationRuleContainer.Simple<DateTime?>(this, () => this.WindowStartTime, new Func<string>(this.CheckWindowStartTime));
            yield return ValidationRuleContainer.Simple<DateTime?>(this, () => this.WindowEndTime, new Func<string>(this.CheckWindowEndTime));
        }

        public void OnCancel()
        {
            this.CloseScreen(false);
        }

        public void OnOk()
        {
            // Any validation error or empty edge closes with false and leaves the timeline item
            // untouched.
            if (this.validationContext.HasAnyErrors || !this.windowStartTime.HasValue || !this.windowEndTime.HasValue)
            {
                this.CloseScreen(false);
                return;
            }
            // An unchanged window still closes with true but makes no remove/add calls.
            if (this.window.StartTime == this.windowStartTime.Value && this.window.EndTime == this.windowEndTime.Value)
            {
                this.CloseScreen(true);
                return;
            }
            TimeSpan windowDuration = this.windowEndTime.Value - this.windowStartTime.Value;
            if (this.TimeWindowType == TimeWindowKind.Exclusion)
            {
                // Exclusion edit: the old range is removed before the new one is added, so any
                // overlap between them stays excluded.
                this.timelineWindowItem.RemoveExclusionWindow(this.window.StartTime, this.window.EndTime - this.window.StartTime);
                this.timelineWindowItem.AddExclusionWindow(this.windowStartTime.Value, windowDuration);
            }
            else
            {
                // An inclusion window is treated as a gap in the exclusions. The old range is
                // excluded again first and the new range is then cleared, so any overlap ends up
                // included.
                this.timelineWindowItem.AddExclusionWindow(this.window.StartTime, this.window.EndTime - this.window.StartTime);
                this.timelineWindowItem.RemoveExclusionWindow(this.windowStartTime.Value, windowDuration);
            }
            this.CloseScreen(true);
        }

        private static TimeWindow EnsureTimeWindowMatchStartEndTime(
          TimeWindow window,
          DateTime startTime,
          DateTime endTime)
        {
            TimeWindow timeWindow = new TimeWindow(window.StartTime, window.EndTime);
            // Only the edges that fall outside the item are moved. A window already inside the
            // item keeps its own times.
            if (timeWindow.StartTime < startTime)
                timeWindow.StartTime = startTime;
            if (timeWindow.EndTime > endTime)
                timeWindow.EndTime = endTime;
            return timeWindow;
        }

        private string CheckWindowEndTime()
        {
            // Comparisons with a null start are false here, so while the start is empty the end is
            // checked only against the item's EndTime. The message shows the allowed range, from
            // the current start (or the item start) to the item end.
            if (!this.windowEndTime.HasValue || this.windowEndTime < this.windowStartTime || this.windowEndTime > this.EndTime)
                return string.Format(Resources.EditTimeWindow_ValidRange, DateTimeFormatter.Default.ToString(this.windowStartTime ?? this.StartTime, this.DateTimeFormat), DateTimeFormatter.Default.ToString(this.EndTime, this.DateTimeFormat));
            return null;
        }

        private string CheckWindowStartTime()
        {
            // Mirrors CheckWindowEndTime: a null end skips the upper check, and the message range
            // ends at the current end (or the item end).
            if (!this.windowStartTime.HasValue || this.windowStartTime < this.StartTime || this.windowStartTime > this.windowEndTime)
                return string.Format(Resources.EditTimeWindow_ValidRange, DateTimeFormatter.Default.ToString(this.StartTime, this.DateTimeFormat), DateTimeFormatter.Default.ToString(this.windowEndTime ?? this.EndTime, this.DateTimeFormat));
            return null;
        }
    }
}
