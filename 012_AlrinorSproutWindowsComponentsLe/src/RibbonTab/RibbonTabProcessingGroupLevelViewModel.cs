/*
 * Drives the Level group of the processing ribbon tab, tracking which level line applications and
 * level-related object references the user has selected in the active project. It listens on the
 * event aggregator: project activation attaches it to that project's document context and
 * selection manager, project deactivation detaches it and clears state, and model changes refresh
 * a cached set of joinable applications. Each selection change recomputes the selection properties
 * and then, deferred to the UI thread, rebuilds the "join to level line" candidates from that
 * cache. Instrument transfer applications are left out of both the cache and the selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Caliburn.Micro;
using JetBrains.Annotations;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Level.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Level.RibbonTab
{
    /// <summary>
    /// Lifetime is tied to the event aggregator subscription taken in the constructor and released
    /// by Dispose.
    /// </summary>
    public sealed class RibbonTabProcessingGroupLevelViewModel : RibbonGroupViewModel,
                                                                 IHandle<ModelChangedEventArgs>,
                                                                 IHandle<ProjectPostActivatedEventArgs>,
                                                                 IHandle<ProjectDeactivatingEventArgs>
    {
        /// <summary>
        /// Resolved from the service provider on first use and then shared by every instance of
        /// this view model.
        /// </summary>
        [NotNull]
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        [NotNull]
        private readonly IEventAggregator eventAggregator;

        [NotNull]
        private readonly ICommand joinLevelLineCommand;

        /// <summary>
        /// Created on first read of JoinToLevelLineCandidates, so Clear can skip a collection that
        /// nothing has asked for yet.
        /// </summary>
        [NotNull]
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> joinToLevelLineCandidates;

        private bool isDisposed;
        /// <summary>
        /// Cache of all non-instrument-transfer applications in the project. It is null before the
        /// first refresh and after deactivation, and UpdateJoinToLevelLineCandidates does nothing
        /// while it is null.
        /// </summary>
        private EntitySet<LevelLineApplication> levelLineApplications;
        private LevelLineApplication selectedLevelLineApplication;

        public RibbonTabProcessingGroupLevelViewModel([NotNull] IEventAggregator eventAggregator)
        {
            joinToLevelLineCandidates =
                new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());

            // Construction fails without an active session, before the view model subscribes to
            // any events.
            if (SessionManager.Instance.ActiveSession == null) throw new ActiveSessionRequiredException();

            Text = Properties.Resources.RibbonTab_Processing_Group_Level;
            ImageKey = Assets.Contracts.ImageKeys.RibbonTabProcessingGroupLevelIcon32;

            joinLevelLineCommand = ApplicationCommand.Create(ApplicationCommandKeys.JoinLevelLine, false);

            this.eventAggregator = eventAggregator;
            // Subscribing here means the aggregator keeps delivering project and model events
            // until Dispose unsubscribes.
            eventAggregator.Subscribe(this);

            Bind();
        }

        [NotNull]
        public IDocumentContext DocumentContext { get; private set; }

        [NotNull]
        public BindableCollection<ContextMenuItemViewModel> JoinToLevelLineCandidates
        {
            get { return joinToLevelLineCandidates.Value; }
        }

        public bool ShowDropDownJoinToLevelLine
        {
            // True only for exactly one selected application: a single line shows the drop-down,
            // while none or two or more hide it.
            get { return SelectedLevelLineApplications != null && SelectedLevelLineApplications.Count == 1; }
        }

        [CanBeNull]
        public LevelLineApplication SelectedLevelLineApplication
        {
            get { return selectedLevelLineApplication; }
            set
            {
                // Skips the property-changed notification when the same application is assigned
                // again.
                if (Equals(value, selectedLevelLineApplication))
                    return;

                selectedLevelLineApplication = value;
                NotifyOfPropertyChange(() => SelectedLevelLineApplication);
            }
        }

        [CanBeNull]
        public IList<LevelLineApplication> SelectedLevelLineApplications { get; private set; }

        [CanBeNull]
        public IEnumerable<IObjectReference> SelectedLevelTargetObjectReferences { get; private set; }

        [CanBeNull]
        public IEnumerable<IObjectReference> SelectedLevelMeasurementObjectReferences { get; private set; }

        public void Dispose()
        {
            // A second call returns here, so the aggregator is unsubscribed at most once.
            if (isDisposed)
                return;

            eventAggregator.Unsubscribe(this);

            isDisposed = true;
        }

        public override bool IsLicenseAvailable()
        {
            return
                LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level);
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A reload or any change touching a LevelLineApplication rebuilds the cache. Other
            // model changes leave it as it is.
            if (message.AnyChangesOfType<LevelLineApplication>() || message.Reload)
                UpdateLevelLineApplications();
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            if (DocumentContext != null)
            {
                // Detaching before the context is dropped stops selection events from the old
                // project from reaching this view model.
                DocumentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;

                DocumentContext = null;
                NotifyOfPropertyChange(() => DocumentContext);
            }

            // Runs even when no context was attached, so the cache and candidate list are always
            // emptied on deactivation.
            Clear();
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // Selection tracking is tied to the newly activated project's document context, then
            // the cache is refilled for that project.
            DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            DocumentContext.SelectionManager.SelectionChanged += OnSelectionChanged;
            NotifyOfPropertyChange(() => DocumentContext);

            UpdateLevelLineApplications();
        }

        private void Clear()
        {
            // Cleared at once rather than deferred, so a candidate rebuild queued after this point
            // returns early.
            levelLineApplications = null;

            Execute.DeferOnUIThread(
                                    () =>
                                    {
                                        if (joinToLevelLineCandidates.IsValueCreated)
                                            joinToLevelLineCandidates.Value.Clear();

                                        NotifyOfPropertyChange(() => ShowDropDownJoinToLevelLine);
                                    });
        }

        private void UpdateLevelLineApplications()
        {
            // The query runs later on the UI thread, so it reads whatever DocumentContext is
            // current at that moment. The filter drops instrument transfer applications, the same
            // as the selection filter below.
            Execute.DeferOnUIThread(
                                    () =>
                                        levelLineApplications =
                                        Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(DocumentContext?.QueryCache.LevelLineApplications.Where(l => l.Method != LevelMethod.InstrumentTransfer)));
        }

        [CanBeNull]
        private IEnumerable<IObjectReference> GetSelectedLevelMeasurementObjectReferences()
        {
            // Keeps only references whose root is a technical point and whose leaf is a level
            // measurement.
            return DocumentContext.SelectionManager.SelectedObjectReferences.Where(
                                                                                   objectReference =>
                                                                                   typeof(ITechnicalPoint).IsAssignableFrom(
                                                                                                                   objectReference.RootType) &&
                                                                                   typeof(ILevelMeasurement).IsAssignableFrom(
                                                                                                                              objectReference.LeafType));
        }

        [CanBeNull]
        private IEnumerable<LevelLineApplication> GetSelectedLevelLineApplications()
        {
            // Returns null when no project context is attached. Otherwise it returns the selected
            // applications other than instrument transfer ones.
            return DocumentContext?.SelectionManager.SelectedEntities.OfType<LevelLineApplication>()
                                   .Where(l => l.Method != LevelMethod.InstrumentTransfer);
        }

        [CanBeNull]
        private IEnumerable<IObjectReference> GetSelectedLevelTargetObjectReferences()
        {
            // Same shape as the measurement query, but the leaf must be a level target.
            return DocumentContext?.SelectionManager.SelectedObjectReferences.Where(
                                                                                    objectReference =>
                                                                                    typeof(ITechnicalPoint).IsAssignableFrom(
                                                                                                                    objectReference.RootType) &&
                                                                                    typeof(ILevelTarget).IsAssignableFrom(
                                                                                                                          objectReference.LeafType));
        }

        private void OnSelectionChanged([NotNull] Object sender, [NotNull] SelectionChangedEventArgs args)
        {
            // ToList captures the selection now, so later changes in the selection manager do not
            // alter this list.
            SelectedLevelLineApplications = GetSelectedLevelLineApplications()?.ToList();

            SelectedLevelTargetObjectReferences = GetSelectedLevelTargetObjectReferences();
            SelectedLevelMeasurementObjectReferences = GetSelectedLevelMeasurementObjectReferences();

            NotifyOfPropertyChange(() => SelectedLevelLineApplications);
            NotifyOfPropertyChange(() => ShowDropDownJoinToLevelLine);
            NotifyOfPropertyChange(() => SelectedLevelTargetObjectReferences);
            NotifyOfPropertyChange(() => SelectedLevelMeasurementObjectReferences);

            // One selected application becomes the join source. For example, selecting lines A and
            // B gives null, and the candidate list is then emptied.
            SelectedLevelLineApplication = SelectedLevelLineApplications.Count == 1 ? SelectedLevelLineApplications.FirstOrDefault() : null;

            // Deferred so the candidates are rebuilt on the UI thread after
            // SelectedLevelLineApplication has been updated.
            Execute.DeferOnUIThread(UpdateJoinToLevelLineCandidates);
        }

        private void UpdateJoinToLevelLineCandidates()
        {
            // Until the cache exists, the candidate list keeps its previous items.
            if (levelLineApplications == null) return;

            using (var updater = new BindableCollectionAppender<ContextMenuItemViewModel>(joinToLevelLineCandidates.Value))
            {
                // Clearing comes before the null check, so a selection that is empty or holds
                // several lines leaves no stale candidates.
                updater.Clear();

                if (selectedLevelLineApplication == null) return;

                // A candidate must accept joining with the selected application and must not have
                // the same entity id. Candidates are listed in LineId order.
                foreach (LevelLineApplication l in levelLineApplications.Where(l => l.CanJoin(selectedLevelLineApplication) &&
                                                                                    !EntityIdComparer.Instance.Equals(selectedLevelLineApplication, l))
                                                                       .OrderBy(l => l.LineId))
                {
                    Dom.Features.EntityRepresentation representation = l.Representation();

                    // Each menu item carries the join command and a parameter object with the
                    // document context and the pair (selected, candidate). The second text is the
                    // label with ", " in front of it.
                    ContextMenuItemViewModel joinToLevelLine = new ContextMenuItemViewModel(representation.Label,
                                                                                            ", " + representation.Label,
                                                                                            representation.ImageKey,
                                                                                            joinLevelLineCommand,
                                                                                            new LevelLineApplicationParameters(DocumentContext,
                                                                                             new[] { selectedLevelLineApplication, l }
                                                                                                .Select(ObjectProvider<LevelLineApplication>.TryCreate)
                                                                                                .WhereNotNull()),
                                                                                            null);

                    updater.Add(joinToLevelLine);
                }
            }
        }
    }
}
