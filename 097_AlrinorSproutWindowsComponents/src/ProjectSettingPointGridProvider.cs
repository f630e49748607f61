/*
 * Keeps the list of control-point grid columns to hide in step with the active project's
 * coordinate display settings. On project activation it subscribes to that project's event
 * aggregator, rebuilds the list from the current settings and raises HiddenColumnsChanged. After
 * that, settings-change messages rebuild the list and raise the event only when the list actually
 * changed, and deactivation unsubscribes. Handlers run deferred on the UI thread, while the list
 * itself is rebuilt on whichever thread delivered the message.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.GridConfiguration;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// A grid configuration provider for project's settings.
    /// </summary>
    public sealed class ProjectSettingPointGridProvider : IAdvancedGridConfigurationProvider, IWeakEventListener<ProjectActivatedEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        /// <summary>
        /// Rebuilt in place by EstablishHiddenColumns; HiddenColumns exposes this same list
        /// instance, not a copy.
        /// </summary>
        private readonly List<string> hiddenColumns = new List<string>();

        private EventHandler hiddenColumnsChanged;

        /// <summary>
        /// Occurs when the hidden columns have changed.
        /// </summary>
        public event EventHandler HiddenColumnsChanged
        {
            // Lock-free add: combines the handler with a snapshot and publishes it through
            // CompareExchange, retrying if another thread replaced the delegate in the meantime.
            add
            {
                var handler2 = this.hiddenColumnsChanged;
                EventHandler handler3;
                do
                {
                    handler3 = handler2;
                    var handler4 = (EventHandler)Delegate.Combine(handler3, value);
                    // CompareExchange returns the value it found; if that differs from the
                    // snapshot, the loop repeats with the newer delegate.
                    handler2 = Interlocked.CompareExchange(ref this.hiddenColumnsChanged, handler4, handler3);
                }
                while (handler3 != handler2);
            }
            remove
            {
                var handler2 = this.hiddenColumnsChanged;
                EventHandler handler3;
                do
                {
                    handler3 = handler2;
                    // Removing a handler that was never added leaves the delegate unchanged, so
                    // the exchange succeeds and the loop ends after one pass.
                    var handler4 = (EventHandler)Delegate.Remove(handler3, value);
                    handler2 = Interlocked.CompareExchange(ref this.hiddenColumnsChanged, handler4, handler3);
                }
                while (handler3 != handler2);
            }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key => "ControlPoints";

        /// <summary>
        /// Gets all hidden columns.
        /// </summary>
        public IEnumerable<string> HiddenColumns => this.hiddenColumns;

        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // Raises the event only when the rebuilt list differs in content or order from the
            // previous one.
            if (this.EstablishHiddenColumns(message.NewSettings))
            {
                Execute.DeferOnUIThread(() => this.hiddenColumnsChanged?.Invoke(this, EventArgs.Empty));
            }
        }

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            // This subscription is what routes the project's settings-change messages to the
            // listener above.
            message.Project.EventAggregator.Subscribe(this);
            // The return value is ignored, so the event is raised on activation even if the
            // columns are unchanged.
            this.EstablishHiddenColumns(message.Project.ProjectSettings.Current);
            Execute.DeferOnUIThread(() => this.hiddenColumnsChanged?.Invoke(this, EventArgs.Empty));
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            message.Project.EventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Returns whether the list changed, compared in order with SequenceEqual. Example:
        /// LocalOnly with only ShowLocalCartesian set hides Latitude, Longitude, MapLatitude,
        /// MapLongitude, EllipsoidHeight, ECEFX, ECEFY, ECEFZ and GeoidUndulation, leaving x, y, h
        /// and NumberOfSurveyPoints visible.
        /// </summary>
        private bool EstablishHiddenColumns(IProjectSettings projectSettings)
        {
            // The snapshot must be taken before Clear, because HiddenColumns is the live list.
            var oldHiddenColumns = new List<string>(this.HiddenColumns);
            this.hiddenColumns.Clear();

            var coordinateSystemSettings = projectSettings?.CoordinateSystemSettings;
            if (coordinateSystemSettings == null)
            {
                // Null settings or missing coordinate settings leave the list empty, which counts
                // as a change only if columns were hidden before.
                return !this.HiddenColumns.SequenceEqual(oldHiddenColumns);
            }

            // Any display mode other than LocalOnly makes every condition below true, so all
            // thirteen listed columns are hidden.
            var simpleCoordinates = coordinateSystemSettings.CoordinateDisplay == CoordinateDisplay.LocalOnly;

            if (!simpleCoordinates || !coordinateSystemSettings.ShowLocalCartesian)
            {
                this.hiddenColumns.Add("x");
                this.hiddenColumns.Add("y");
                this.hiddenColumns.Add("h");
            }

            if (!simpleCoordinates || !coordinateSystemSettings.ShowLocalGeodetic)
            {
                this.hiddenColumns.Add("Latitude");
                this.hiddenColumns.Add("Longitude");
            }

            if (!simpleCoordinates || !coordinateSystemSettings.ShowWGS84Geodetic)
            {
                this.hiddenColumns.Add("MapLatitude");
                this.hiddenColumns.Add("MapLongitude");
                this.hiddenColumns.Add("EllipsoidHeight");
            }

            if (!simpleCoordinates || !coordinateSystemSettings.ShowWGS84Cartesian)
            {
                this.hiddenColumns.Add("ECEFX");
                this.hiddenColumns.Add("ECEFY");
                this.hiddenColumns.Add("ECEFZ");
            }

            // GeoidUndulation follows the same local geodetic flag as Latitude and Longitude.
            if (!simpleCoordinates || !coordinateSystemSettings.ShowLocalGeodetic)
            {
                this.hiddenColumns.Add("GeoidUndulation");
            }

            // NumberOfSurveyPoints depends only on the display mode, so it stays visible in
            // LocalOnly mode whatever the flags are.
            if (!simpleCoordinates)
            {
                this.hiddenColumns.Add("NumberOfSurveyPoints");
            }

            return !this.HiddenColumns.SequenceEqual(oldHiddenColumns);
        }
    }
}
