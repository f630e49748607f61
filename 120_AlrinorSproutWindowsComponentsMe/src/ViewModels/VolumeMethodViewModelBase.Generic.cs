using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Meshing.Reports;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    /// <summary>
    ///     Base class for volume methods. It exposes an interface to consumers.
    /// </summary>
    /// <typeparam name="T">Type of the result.</typeparam>
    public abstract partial class VolumeMethodViewModelBase<T> : VolumeMethodViewModelBase, IHandle<ModelChangedEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs> where T : class
    {
        private readonly DelegateCommand command;
        private readonly DelegateCommand reportCommand;
        private readonly Lazy<IList<ContextMenuItemViewModel>> reportMenuItems;
        private bool isCalculating;

        private IDocumentContext documentContext;
        private readonly BindableCollection<T> results;

        /// <summary>
        ///     Creates a new VolumeMethodViewModelBase.
        /// </summary>
        protected VolumeMethodViewModelBase(VolumeWindowViewModel volumeWindowViewModel)
            : base(volumeWindowViewModel)
        {
            results = new BindableCollection<T>();

            // The command to calculate the volume.
            command = new DelegateCommand(o =>
                {
                    // ReSharper disable once AccessToStaticMemberViaDerivedType
                    if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                    {
                        return;
                    }
                    VolumeWindowViewModel.Activate(this);
                },
                arg =>
                {
                    // ReSharper disable once AccessToStaticMemberViaDerivedType
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                    {
                        return false;
                    }
                    return CanRunCommand(arg);
                });

            // Availability follows CanGenerateReport, that is, at least one result.
            reportCommand = new DelegateCommand(arg => { }, arg => CanGenerateReport);

            // Lazy builds the list once on first access. Reports added to the factory after that
            // are not reflected.
            reportMenuItems = new Lazy<IList<ContextMenuItemViewModel>>(LoadReportMenuItems);

            // A unit setting change may alter how precision is shown, so UserPrecision is re-read.
            UnitSettingsViewModel.SettingChanged += (e, a) => NotifyOfPropertyChange(() => UserPrecision);
        }

        /// <summary>
        ///     Indicates whether the calculation can be done or not. E.g. there is not enough data, yet.
        /// </summary>
        public bool CanCalculate
        {
            get
            {
                // Both conditions must hold, so a running calculation disables the command even
                // when data is sufficient.
                return !isCalculating && CanRunCalculation();
            }
        }

        /// <summary>
        ///     Indicates whether the report can be generated with the available data.
        ///     The report command is on the report menu.
        /// </summary>
        public bool CanGenerateReport
        {
            get
            {
                return Results.Count > 0;
            }
        }

        /// <summary>
        ///     The context of the currently assigned project.
        ///     Members of this class should use this instead of the ProjectViewModel.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return documentContext; }
            private set { documentContext = value; }
        }

        /// <summary>
        ///     The volume window uses this property to determine the visibility of the report menu.
        /// </summary>
        public bool HasMultipleReport
        {
            // With no reports registered, both this and HasOneReport are false.
            get { return VolumeReportsFactory.VolumeReports.Count > 1; }
        }

        /// <summary>
        ///     The volume window uses this property to determine the visibility of the report button.
        /// </summary>
        public bool HasOneReport
        {
            get { return VolumeReportsFactory.VolumeReports.Count == 1; }
        }

        /// <summary>
        ///     The project perspective for the project that is currently active on the VolumeWindowViewModel.
        /// </summary>
        public ProjectPerspective Perspective
        {
            get
            {
                return DocumentContext?.Perspective as ProjectPerspective;
            }
        }

        /// <summary>
        ///     Shared command for all volume reports.
        /// </summary>
        public DelegateCommand ReportCommand
        {
            get { return reportCommand; }
        }

        /// <summary>
        ///     The report menu items.
        /// </summary>
        public IList<ContextMenuItemViewModel> ReportMenuItems
        {
            get { return reportMenuItems.Value; }
        }

        /// <summary>
        ///     The results from the volume calculations.
        ///     They are ordered in descending order of the date and time of the calculations.
        /// </summary>
        public BindableCollection<T> Results
        {
            get { return results; }
        }

        /// <summary>
        ///     The current unit settings of the assigned project, or null if none are available.
        /// </summary>      
        public IUnitSettings UnitSettings
        {
            get
            {
                // A local copy is read once so both checks use the same context.
                IDocumentContext document = DocumentContext;
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (document == null)
                {
                    return null;
                }

                var settingGovernor = document.UnitSettings;
                if (settingGovernor == null)
                {
                    return null;
                }
                return settingGovernor.Current;
            }
        }

        /// <summary>
        ///     Basic event handler for subscription of the calculation event.
        /// </summary>
        public void Calculate()
        {
            if (isCalculating)
            {
                return;
            }
            if (DocumentContext?.Perspective == null)
            {
                return;
            }
            // A perspective that has been disposed cannot be calculated on, so the call does
            // nothing.
            if (DocumentContext.Perspective.IsDisposed)
            {
                return;
            }

            // The flag is not yet set here, so returning on a missing export leaves nothing
            // blocked.
            var cloudVolumeCalculation = ServiceProvider.Current.GetExport<IVolumeCalculation>().Value;
            if (cloudVolumeCalculation == null)
            {
                return;
            }

            // The flag is set before the background task starts, so further Calculate calls return
            // early until RunCalculation or Reset clears it. CanCalculate is raised here so bound
            // controls disable at once.
            isCalculating = true;
            NotifyOfPropertyChange(() => CanCalculate);

            // The calculation runs on a pool thread so the UI stays responsive. PreferFairness
            // only asks the scheduler to run earlier tasks first.
            var factory = Task.Factory.StartNew(() =>
                  {
                      RunCalculation(cloudVolumeCalculation);
                  }, TaskCreationOptions.PreferFairness);
            // Exceptions from the calculation task are passed to this continuation rather than
            // being left unobserved.
            factory.ContinueWithErrorLogging();
        }

        /// <summary>
        ///     Removes results from the view and from stores.
        /// </summary>
        public override void ClearResults()
        {
            Results.Clear();
        }

        /// <summary>
        ///     Resets the calculation state and refreshes all bindings.
        /// </summary>
        public override void Reset()
        {
            // Refresh raises change notification for every property, so bindings such as
            // CanCalculate re-read the cleared flag.
            isCalculating = false;
            Refresh();
        }

        /// <summary>
        ///     Returns whether the calculation plugin can run calculations or not for the given data.
        ///     Each plugin can define its own preconditions.
        ///     E.g. the minimum volume plugin needs a reference surface and a point cloud or another surface, while the tin model
        /// calculation
        ///     only requires a point cloud.
        /// </summary>
        /// <returns>True, if the plugin can run calculations, otherwise False.</returns>
        protected abstract bool CanRunCalculation();

        /// <summary>
        ///     Defines whether the command can be run or not, given a certain context.
        ///     E.g. commands from a context menu could check for the type of the argument to decide about.
        /// </summary>
        /// <param name="o">The data argument that describes the context of the command.</param>
        /// <returns>True, or False.</returns>
        protected abstract bool CanRunCommand(object o);

        /// <summary>
        ///     Calculate methods, represented by implementing classes such as tin or plane models, strategies and tools.
        /// </summary>
        /// <param name="volumeCalculation">The implementation of the calculation via Sprout.Pcl</param>
        /// <returns>Returns a result derived from VolumeCalculationResult.</returns>
        protected abstract T Calculate(IVolumeCalculation volumeCalculation);

        /// <summary>
        ///     Occurs when the project was activated on the volume window.
        /// </summary>
        protected abstract void OnProjectActivated();

        /// <summary>
        ///     Occurs after a result has been closed on the result view.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event parameter.</param>
        protected void OnCloseResult(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a T, or is null, is ignored.
            var result = e.Parameter as T;
            if (result == null)
            {
                return;
            }
            Results.Remove(result);
        }

        /// <summary>
        ///     Override this method in order to implement special handling.
        ///     Base implementation checks if the reference surface must
        ///     be refreshed. If the reference surface is set to null it is automatically re-read from the currently
        ///     assigned data store when it is subsequently used.
        /// </summary>
        /// <param name="message">Event arguments.</param>
        protected virtual void OnModelChanged(ModelChangedEventArgs message)
        {
            // The reference surface is dropped on a full reload, or when the surface removed is
            // identical to it. It is then re-read on next use.
            if (message.Reload || message.RemovedEntitiesOfType<Surface>().Any(s => s.IsIdentical(ReferenceSurface)))
            {
                ReferenceSurface = null;

                // These are notified after the surface has been cleared, so bindings read the new
                // state.
                NotifyOfPropertyChange(() => UserPrecision);
                NotifyOfPropertyChange(() => CanCalculate);
            }
        }

        /// <summary>
        ///     Override this method in order to specify which views are affected.
        /// </summary>
        protected virtual void RaiseCommandCanExecuteChanged()
        {
            // ReSharper disable once PossibleNullReferenceException
            command.RaiseCanExecuteChanged();
        }

        /// <summary>
        ///     Prepares any data that is used to determine the return value on CanRunCommand.
        ///     The tasks run on the UI thread. This can be used for e.g. subscribing to events that update the command.
        ///     CanRunCommand is called once more after the task has completed (successful/unsuccessful).
        /// </summary>
        /// <param name="parameter">Parameter of the wrapping command.</param>
        protected virtual Task<bool> PrepareCanExecuteData(object parameter, CancellationToken cancellationToken)
        {
            // The task is created but not started, so the caller decides when and where it runs.
            // If the token is already cancelled when it is started, the body never runs.
            return new Task<bool>(() =>
                {
                    try
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return false;
                        }
                        // With no context assigned, the result is false.
                        return DocumentContext?.QueryCache.Surfaces.Any() ?? false;
                    }
                    catch (ObjectDisposedException)
                    {
                        // A context disposed during the query yields false instead of an
                        // exception.
                        return false;
                    }
                },
                cancellationToken);
        }

        /// <summary>
        ///     Override this method in order prevent executing the command, until all required data is loaded and cached.
        /// </summary>
        /// <param name="parameter">Parameter of the wrapping command.</param>
        protected virtual bool IsCanExecuteDataPrepared(object parameter)
        {
            if (DocumentContext == null)
            {
                return false;
            }
            // This is false until the surface cache has been built, so execution waits for the
            // cached data.
            return DocumentContext.QueryCache.Surfaces.IsCreated;
        }

        /// <summary>
        ///     Loads the currently available report menu items.
        ///     This method is called on demand. It is only called when the menu is opened.
        /// </summary>
        /// <returns>List of context menu items to be shown in a UI. </returns>
        private IList<ContextMenuItemViewModel> LoadReportMenuItems()
        {
            var result = new List<ContextMenuItemViewModel>();
            foreach (var report in VolumeReportsFactory.VolumeReports)
            {
                // Every item shares ReportCommand and carries its report as the command parameter.
                // The "TTCM." prefix plus the report name forms the item's identifier.
                result.Add(new ContextMenuItemViewModel(report.DisplayName, "TTCM." + report.Name, ReportCommand, report)
                    {ImageKey = "ShowReport"});
            }
            return result;
        }

        private void RunCalculation(IVolumeCalculation volumeCalculation)
        {
            try
            {
                T result = Calculate(volumeCalculation);
                // Inserting at index 0 keeps Results newest first, as the property documents. For
                // example, after runs A and then B, Results holds [B, A].
                Results.Insert(0, result);
                // This is posted to the UI thread so WPF re-queries command states, including
                // ReportCommand, whose CanGenerateReport depends on Results.Count.
                Execute.OnUIThreadAsync(CommandManager.InvalidateRequerySuggested);
            }
            finally
            {
                // The flag is cleared once Calculate has returned or thrown.
                // Reset also clears it.
                isCalculating = false;
                NotifyOfPropertyChange(() => CanCalculate);
            }
        }

        #region Infrastructure

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            OnModelChanged(message);

            // This is raised after OnModelChanged, so the command's can-execute sees state already
            // updated by any override.
            command.RaiseCanExecuteChanged();
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Results are cleared while the context is still assigned, and only then is the
            // context dropped.
            ClearResults();
            DocumentContext = null;
            NotifyOfPropertyChange(() => UnitSettingsViewModel.DisplayName);
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // The previous project's reference surface must not carry over into the newly
            // activated project.
            ReferenceSurface = null;
            NotifyOfPropertyChange(() => UserPrecision);

            // The context is assigned before OnProjectActivated, so overrides see the new
            // project's data.
            DocumentContext = VolumeWindowViewModel.DocumentContextManager.GetProjectDocumentContext(message.Project);
            NotifyOfPropertyChange(() => UnitSettingsViewModel.DisplayName);
            // The name is passed as a string because the property is not declared in this class.
            NotifyOfPropertyChange("IsSelectedThreeDPerspective");
            OnProjectActivated();
        }

        #endregion
    }
}
