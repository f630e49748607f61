/*
 * Serves as the root node of a GNSS interval view in the object inspector. It keeps the full and
 * visible time periods, the detail and preview toggles, the row and column sizes, and a
 * proposed-baselines view model that is built lazily from the current context. It runs its own
 * activation life cycle. The proposed baselines are kept active only while this node is active and
 * its detail is shown, and that state is recomputed after each change of context, detail or
 * activation. SaveExclusion gathers exclusion windows from the child track view models and writes
 * them into the current GNSS settings of the project document, while the row height and the detail
 * flag are stored in a shared settings cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
	sealed class IntervalRootNodeViewModel : GNSSNodeViewModel<BaseViewModel>, IContainsDetail, IGNSSSettingsStorage, IActivate, IDeactivate
    {
        /// <summary>
        /// Assigned once in the static constructor from the service provider export and read only
        /// by SaveExclusion to reach the project document context.
        /// </summary>
        static readonly Lazy<IDocumentContextManager> DocumentContextManager;
        DomainItemViewModelContext currentContext;
        DateTime periodEnd;
        DateTime periodStart;
        GnssProposedBaselinesViewModel proposedBaselines;
        bool showDetail;
        bool showPreview;
        GridLength timeLineColumnWidth;
        DateTime visiblePeriodEnd;
        DateTime visiblePeriodStart;
        EventHandler<ActivationEventArgs> activated;
        EventHandler<DeactivationEventArgs> attemptingDeactivation;
        EventHandler<DeactivationEventArgs> deactivated;
        List<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems;
        bool isActive;
        
        public IntervalRootNodeViewModel(
            string id, BaseViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            // The timeline defaults to a star-sized column, but the getter returns this width only
            // while the preview is shown.
            this.timeLineColumnWidth = new GridLength(1, GridUnitType.Star);
            // The detail state starts from the shared cache, so a new node opens as the last
            // stored setting left it. This assignment does not go through the ShowDetail setter's
            // check on children.
            this.showDetail = this.ViewSettingsCache.ShowDetail;
        }

        public event EventHandler<ActivationEventArgs> Activated
        {
            add { this.activated += value; }
            remove { this.activated -= value; }
        }
        public event EventHandler<DeactivationEventArgs> AttemptingDeactivation
        {
            add { this.attemptingDeactivation += value; }
            remove { this.attemptingDeactivation -= value; }
        }
        public event EventHandler<DeactivationEventArgs> Deactivated
        {
            add { this.deactivated += value; }
            remove { this.deactivated -= value; }
        }

        public List<NodeViewModel<ContextMenuItemViewModel>> ContextMenuItems
        {
            get { return this.contextMenuItems; }
            private set { this.contextMenuItems = value; }
        }

        public DomainItemViewModelContext CurrentContext
        {
            get { return this.currentContext; }
            set
            {
                if (this.currentContext == value)
                {
                    return;
                }

                // Only an existing context is checked before it is replaced, so switching from
                // null skips the check.
                this.currentContext?.ThrowIfEmpty();
                this.currentContext = value;

                // The baselines built for the old context are deactivated and dropped, so the
                // getter rebuilds them against the new context the next time it is read.
                if (this.proposedBaselines is not null)
                {
                    this.proposedBaselines.IsActive = false;
                    this.proposedBaselines = null;
                }

                this.UpdateProposedBaselineIsActive();
                // A null context passes null here, which leaves the menu empty.
                this.UpdateCustomContextMenuItems(this.currentContext?.DocumentContext);
                // Refresh raises a change for every property, which makes bindings read
                // GnssProposedBaselines again and rebuild it.
                this.Refresh();
            }
        }

        public GnssProposedBaselinesViewModel GnssProposedBaselines
        {
            get
            {
                // Built on first read, and it yields null for as long as there is no context. A
                // newly built instance takes its active state at once from IsActive and
                // ShowDetail.
                if (this.proposedBaselines is null)
                {
                    if (this.currentContext is null)
                    {
                        return null;
                    }

                    this.proposedBaselines = new GnssProposedBaselinesViewModel(this.currentContext);
                    this.UpdateProposedBaselineIsActive();
                }

                return this.proposedBaselines;
            }
        }

        public bool IsActive
        {
            get { return this.isActive; }
            private set
            {
                this.isActive = value;
            }
        }

        public DateTime PeriodEnd
        {
            get { return this.periodEnd; }
            set
            {
                if (this.periodEnd == value)
                {
                    return;
                }

                this.periodEnd = value;
                this.NotifyOfPropertyChange(nameof(this.PeriodEnd));
            }
        }

        public DateTime PeriodStart
        {
            get { return this.periodStart; }
            set
            {
                if (this.periodStart == value)
                {
                    return;
                }

                this.periodStart = value;
                this.NotifyOfPropertyChange(nameof(this.PeriodStart));
            }
        }

        public GridLength RowHeight
        {
            get
            {
                // Hidden detail gives a zero-height row. Otherwise a cached 100 means a star row
                // and any other value is a pixel height. For example, a cache value of 240 gives a
                // 240-pixel row, while 100 gives a star row, so a true 100-pixel height cannot be
                // shown.
                return !this.ShowDetail
                    ? new GridLength(0)
                    : MathPrecision.AlmostEqual(100, this.ViewSettingsCache.RowHeight)
                        ? new GridLength(1, GridUnitType.Star)
                        : new GridLength(this.ViewSettingsCache.RowHeight);
            }
            set
            {
                // A star value is stored as 100, which the getter reads back as the star row.
                double height = value.IsStar ? 100 : value.Value;
                // The comparison is approximate, so a height that differs only by floating-point
                // noise neither rewrites the cache nor raises a notification.
                if (MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    return;
                }

                this.ViewSettingsCache.RowHeight = height;
                this.NotifyOfPropertyChange(nameof(this.RowHeight));
            }
        }

        public bool ShowDetail
        {
            get { return this.showDetail; }
            set
            {
                if (this.showDetail == value)
                {
                    return;
                }

                // Detail cannot be turned on for a node without children. Turning it off is always
                // allowed.
                if (this.Children.Count == 0 && value)
                {
                    return;
                }

                // The setting is persisted only when there are children, so a childless node
                // switching detail off does not overwrite the shared cached value.
                if (this.Children.Count > 0)
                {
                    this.ViewSettingsCache.ShowDetail = value;
                }

                this.showDetail = value;

                // Showing or hiding detail also switches the proposed baselines, because their
                // active state is IsActive and ShowDetail together.
                this.UpdateProposedBaselineIsActive();
                this.Refresh();
            }
        }

        public bool ShowPreview
        {
            get { return this.showPreview; }
            set
            {
                if (this.showPreview == value)
                {
                    return;
                }

                // Refresh is used here instead of a single notification because
                // TimeLineColumnWidth depends on this flag too.
                this.showPreview = value;
                this.Refresh();
            }
        }

        public GridLength TimeLineColumnWidth
        {
            // While the preview is hidden the column collapses to zero, but the stored width is
            // kept and comes back when the preview is shown again.
            get { return this.showPreview ? this.timeLineColumnWidth : new GridLength(0); }
            set
            {
                this.timeLineColumnWidth = value;
                this.NotifyOfPropertyChange(nameof(this.TimeLineColumnWidth));
            }
        }

        public bool TogglePreviewWithoutMultipleDataTemplates => true;

        /// <summary>
        /// Each call reads IntervalViewHorizontalSettingsCache.Instance, so all nodes share the
        /// values held there.
        /// </summary>
        public ViewSettingsCache ViewSettingsCache =>
            IntervalViewHorizontalSettingsCache.Instance;

        public DateTime VisiblePeriodEnd
        {
            get { return this.visiblePeriodEnd; }
            set
            {
                if (this.visiblePeriodEnd == value)
                {
                    return;
                }

                this.visiblePeriodEnd = value;
                this.NotifyOfPropertyChange(nameof(this.VisiblePeriodEnd));
            }
        }

        public DateTime VisiblePeriodStart
        {
            get { return this.visiblePeriodStart; }
            set
            {
                if (this.visiblePeriodStart == value)
                {
                    return;
                }

                this.visiblePeriodStart = value;
                this.NotifyOfPropertyChange(nameof(this.VisiblePeriodStart));
            }
        }

        public void Activate()
        {
            // A repeated Activate does nothing and raises no event.
            if (this.IsActive)
            {
                return;
            }

            // The flag is set before the baselines are updated, so they see the new active state.
            // The handler is copied to a local before the null check.
            this.IsActive = true;
            this.UpdateProposedBaselineIsActive();

            var handler = this.activated;
            if (handler is null)
            {
                return;
            }

            handler(this, new ActivationEventArgs());
        }

        /// <summary>
        /// Deactivate does nothing when the node is already inactive.
        /// </summary>
        public void Deactivate(bool close)
        {
            if (!this.IsActive)
            {
                return;
            }

            var args = new DeactivationEventArgs();
            // AttemptingDeactivation is raised while IsActive is still true. Deactivated receives
            // the same args object after the flag is cleared and the baselines are switched off.
            this.attemptingDeactivation?.Invoke(this, args);

            this.IsActive = false;
            this.UpdateProposedBaselineIsActive();

            // WasClosed reports the value of close that was passed.
            args.WasClosed = close;
            this.deactivated?.Invoke(this, args);
        }

        public void SaveExclusion()
        {
            // A writable copy of the current settings is taken, its missing containers are
            // created, each child track's entries are replaced or removed, and nothing is
            // committed until the Update call at the end.
            var context = DocumentContextManager.Value.GetProjectDocumentContext();

            var writable = context.GNSSSettings.GetWritableSettings(context.GNSSSettings.Current);
            if (writable.ProcessingConfiguration is null)
            {
                writable.ProcessingConfiguration = new GNSSProcessingConfiguration();
            }

            if (writable.ProcessingConfiguration.Exclusion is null)
            {
                writable.ProcessingConfiguration.Exclusion = new Dictionary<string, List<GNSSExclusionWindow>>();
            }

            if (writable.ProcessingConfiguration.SatelliteExclusion is null)
            {
                writable.ProcessingConfiguration.SatelliteExclusion =
                    new Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>>();
            }

            // Only children whose value is a GNSSTrackViewModel are written. Entries for track ids
            // that are not among the children are left as they were.
            foreach (var track in this.Children.Select(n => n.ValueViewModel).OfType<GNSSTrackViewModel>())
            {
                if (track.ExclusionWindows is not null && track.ExclusionWindows.Any())
                {
                    // GetOrAdd followed by Clear replaces the stored list instead of appending to
                    // it. For example, a track that had three stored windows and now shows two
                    // ends up with exactly two.
                    var exclusionWindows =
                        writable.ProcessingConfiguration.Exclusion.GetOrAdd(track.Id, k => new List<GNSSExclusionWindow>());
                    exclusionWindows.Clear();

                    foreach (var window in track.ExclusionWindows)
                    {
                        exclusionWindows.Add(window.ToGNSSExclusionWindow());
                    }
                }
                else
                {
                    // A track with no windows loses its key entirely, so no empty list is kept for
                    // it.
                    writable.ProcessingConfiguration.Exclusion.Remove(track.Id);
                }

                if (track.SatelliteTimeWindows is not null && track.SatelliteTimeWindows.Any())
                {
                    var satelliteExclusions =
                        writable.ProcessingConfiguration.SatelliteExclusion.GetOrAdd(
                            track.Id,
                            k => new Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>());
                    // The satellite map is cleared as a whole, so satellites that no longer have
                    // windows disappear from the stored settings.
                    satelliteExclusions.Clear();

                    foreach (var satellite in track.SatelliteTimeWindows)
                    {
                        var exclusionWindows = new List<GNSSExclusionWindow>();
                        satelliteExclusions.Add(satellite.Key, exclusionWindows);

                        foreach (var window in satellite.Value)
                        {
                            exclusionWindows.Add(window.ToGNSSExclusionWindow());
                        }
                    }
                }
                else
                {
                    writable.ProcessingConfiguration.SatelliteExclusion.Remove(track.Id);
                }
            }

            context.GNSSSettings.Update(writable);
        }

        internal void UpdateCustomContextMenuItems(IDocumentContext context)
        {
            // A new list is assigned on each call rather than the old one being changed, and the
            // notification afterward makes bindings pick up the replacement.
            this.ContextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();

            if (context is not null)
            {
                this.ContextMenuItems.AddRange(EntityContextMenuFactory.NewGNSSProcessingMenuItems(context));
            }

            this.NotifyOfPropertyChange(nameof(this.ContextMenuItems));
        }

        protected override void OnClear(bool destroy, bool forceSyncUpdate)
        {
            // Clearing is forwarded only if the baselines were ever built. Otherwise there is
            // nothing to clear.
            var baselines = this.proposedBaselines;
            if (baselines is not null)
            {
                baselines.Clear(destroy, forceSyncUpdate);
            }
        }

        void UpdateProposedBaselineIsActive()
        {
            if (this.proposedBaselines is null)
            {
                return;
            }

            // The proposed baselines are active only when this node is active and its detail is
            // shown. For example, an active node with detail hidden leaves them inactive.
            this.proposedBaselines.IsActive = this.IsActive && this.ShowDetail;
        }

        static IntervalRootNodeViewModel()
        {
            // Runs once per type, before the first instance is created or any static member is
            // used.
            DocumentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>();
        }
    }
}
