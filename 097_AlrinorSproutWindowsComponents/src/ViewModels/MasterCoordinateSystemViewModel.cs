/*
 * Keeps a bindable list of transformation-set rows for the active project, headed by a shared
 * empty row, and tracks which row is the project's master coordinate system. The list is rebuilt
 * on the UI thread when the model reloads or transformation sets change, and it is cleared when
 * the model is cleared. A project refresh only re-picks the selected row. Choosing a row asks the
 * coordinate system handler to update the master; if that fails, the selection snaps back to the
 * provider's current master and an error dialog is shown.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Extensions;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public sealed class MasterCoordinateSystemViewModel : BaseViewModel,
        IHandle<ModelChangedEventArgs>,
        IHandle<ModelClearingEventArgs>,
        IHandle<Alrinor.Sprout.Workspace.Project.ProjectRefreshedEventArgs>
    {
        public static readonly ITransformationSet EmptyTransformationSet;
        public static readonly TransformationSetGridViewModel EmptyTransformationSetGridViewModel;
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager;
        private static readonly Lazy<MasterCoordinateSystemViewModel> InstanceField;
        private static readonly Logger Logger;
        private readonly BindableCollection<TransformationSetGridViewModel> transformationSetGridViewModels;
        /// <summary>
        /// Null means no master. It is written by the background query in ReloadCoordinateSystems
        /// as well as by the event handlers.
        /// </summary>
        private ITransformationSet masterTransformationSet;
        /// <summary>
        /// The handlers write this field directly rather than through the property setter, so that
        /// re-syncing the selection never starts another UpdateMaster operation.
        /// </summary>
        private TransformationSetGridViewModel selectedTransformationSetGridViewModel;

        private MasterCoordinateSystemViewModel()
        {
            this.transformationSetGridViewModels = new BindableCollection<TransformationSetGridViewModel>();
            // Nothing is subscribed or loaded before this check, so a failed construction leaves
            // only an empty collection behind.
            if (Alrinor.Sprout.Workspace.Session.SessionManager.Instance.ActiveSession == null)
            {
                throw new Alrinor.Sprout.Workspace.Session.ActiveSessionRequiredException();
            }

            // Subscribing before the first load means model events raised during or after loading
            // still trigger reloads.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
            this.ReloadCoordinateSystems();
        }

        public static MasterCoordinateSystemViewModel Instance
        {
            get { return InstanceField.Value; }
        }

        public bool HasTransformationSets
        {
            get
            {
                // The empty row does not count, so a list holding only that row gives false.
                return this.transformationSetGridViewModels != null &&
                       this.transformationSetGridViewModels.Any(
                           t => !Equals(EmptyTransformationSetGridViewModel, t));
            }
        }

        public TransformationSetGridViewModel SelectedTransformationSetGridViewModel
        {
            get { return this.selectedTransformationSetGridViewModel; }
            set
            {
                if (Equals(this.selectedTransformationSetGridViewModel, value))
                {
                    // No change needed
                    return;
                }

                // A null value leaves both the selection and the master unchanged.
                if (value == null)
                {
                    return;
                }

                this.selectedTransformationSetGridViewModel = value;
                // The `as` cast hands UpdateMaster null whenever the row's domain object is not an
                // ITransformationSet.
                var transformationSet = this.selectedTransformationSetGridViewModel.DomainObject as ITransformationSet;
                CoordinateSystemHandler.Instance.UpdateMaster(transformationSet,
                    this.OnUpdateMasterOperationFailed,
                    OperationNotificationOptions.Reject);
                // The change is announced at once, before the operation's outcome is known;
                // OnUpdateMasterOperationFailed reverts it if the operation fails.
                this.NotifyOfPropertyChange(() => SelectedTransformationSetGridViewModel);
            }
        }

        public BindableCollection<TransformationSetGridViewModel> TransformationSetGridViewModels
        {
            get { return this.transformationSetGridViewModels; }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A non-reload change rebuilds the list only when it touches a TransformationSet,
            // whereas a full reload always rebuilds it. Both paths defer the work to the UI thread
            // because the rebuild mutates a bound collection.
            if (!message.Reload)
            {
                if (message.AnyChangesOfType<TransformationSet>())
                {
                    Execute.DeferOnUIThread(this.ReloadCoordinateSystems);
                }

                return;
            }

            Execute.DeferOnUIThread(this.ReloadCoordinateSystems);
        }

        void IHandle<Alrinor.Sprout.Workspace.Project.ProjectRefreshedEventArgs>.Handle(Alrinor.Sprout.Workspace.Project.ProjectRefreshedEventArgs message)
        {
            var transformationSetProvider = message.Project.TransformationSetProvider;
            if (transformationSetProvider == null || transformationSetProvider.IsDisposed)
            {
                return;
            }

            this.masterTransformationSet = transformationSetProvider.Master;
            // The master is matched with Equals; a null master picks the row whose domain object
            // equals EmptyTransformationSet. The selection becomes null if no row matches.
            this.selectedTransformationSetGridViewModel = this.transformationSetGridViewModels
                .FirstOrDefault(i => Equals(i.DomainObject, this.masterTransformationSet ?? EmptyTransformationSet));
            this.DeferNotifyOfPropertyChange(nameof(SelectedTransformationSetGridViewModel));
        }

        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs args)
        {
            Execute.DeferOnUIThread(() =>
            {
                // Only the rows are removed; the selected field and the master are left as they
                // were.
                this.TransformationSetGridViewModels.Clear();
            });
        }

        private void OnUpdateMasterOperationFailed(IOperation operation)
        {
            var logMessage = "Could not change master coordinate system.";

            var currentProjectContext = DocumentContextManager.Value.GetProjectDocumentContext();
            // Without a project context, or with a missing or disposed provider, the failure is
            // only logged: the selection is not reverted and no dialog appears.
            if (currentProjectContext == null)
            {
                Logger.Warn(logMessage);
                return;
            }

            var transformationSetProvider = currentProjectContext.Perspective?.TransformationSetProvider;
            if (transformationSetProvider == null || transformationSetProvider.IsDisposed)
            {
                Logger.Warn(logMessage);
                return;
            }

            this.masterTransformationSet = (ITransformationSet)transformationSetProvider.Master;
            // Unlike the other handlers, this lookup compares by reference to
            // EmptyTransformationSet when there is no master. Otherwise it compares rows through
            // IMetadataProvider.IsIdentical rather than Equals.
            this.selectedTransformationSetGridViewModel = this.transformationSetGridViewModels
                .FirstOrDefault(i => this.masterTransformationSet == null
                    ? ReferenceEquals(EmptyTransformationSet, i.DomainObject)
                    : ((IMetadataProvider)this.masterTransformationSet).IsIdentical((IMetadataProvider)i.DomainObject));
            this.DeferNotifyOfPropertyChange(nameof(SelectedTransformationSetGridViewModel));

            TaskDialog.ShowError(Resources.SetMasterCoordinateSystemOperation_Failed__SeeLogfile);
            Logger.Warn(logMessage);
        }

        private async void ReloadCoordinateSystems()
        {
            // With no active project, the existing rows are left untouched.
            if (!Alrinor.Sprout.Workspace.Project.ProjectPerspective.HasActiveProject)
            {
                return;
            }

            var currentProjectContext = DocumentContextManager.Value.GetProjectDocumentContext();
            // The provider lookup and the query run off the UI thread. When the provider is
            // missing or disposed, the list comes back empty and masterTransformationSet keeps its
            // previous value.
            var transformationSets = await Task.Run(() =>
            {
                var transformationSetProvider = currentProjectContext.Perspective.TransformationSetProvider;
                if (transformationSetProvider == null || transformationSetProvider.IsDisposed)
                {
                    return new List<TransformationSet>();
                }

                this.masterTransformationSet = transformationSetProvider.Master;
                return currentProjectContext.QueryCache.TransformationSets.OrderBy(t => t.Name).ToList();
            });
            // After the await, execution resumes on the caller's context; this is the UI thread
            // when the call was deferred through Execute.DeferOnUIThread.
            var context = currentProjectContext.ToViewModelContext();
            using (var appender = new BindableCollectionAppender<TransformationSetGridViewModel>(this.transformationSetGridViewModels))
            {
                // The list is rebuilt from scratch: the empty row first, then one row per set in
                // name order. For example, sets named "B" and "A" yield the rows Empty, A, B.
                appender.Clear();
                appender.Add(EmptyTransformationSetGridViewModel);
                transformationSets.ForEach(ts =>
                {
                    appender.Add(new TransformationSetGridViewModel(context, ts));
                });
            }

            // The selection is chosen the same way as in the project-refreshed handler. Because
            // the field is written directly, Refresh is needed afterwards so bindings see the new
            // selection and list state.
            this.selectedTransformationSetGridViewModel = this.transformationSetGridViewModels
                .FirstOrDefault(i => Equals(i.DomainObject, this.masterTransformationSet ?? EmptyTransformationSet));
            this.Refresh();
        }
    }
}
